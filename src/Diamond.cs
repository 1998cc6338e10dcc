using UnityEngine;

public class Diamond : MonoBehaviour {

    /// <summary>
    /// Index shared with the pool's diamond, explosion and points1 arrays, so each diamond drives
    /// the effects stored at its own index.
    /// </summary>
    public int pos;

    public void SetPos(int _pos)
    {
        pos = _pos;
    }

    void Awake()
    {

    }

    public int GetPos()
    {
        return pos;
    }

    /// <summary>
    /// The parameter hides the pos field, so activation only moves and shows the object and leaves
    /// its pool index unchanged.
    /// </summary>
    public void Activate(Vector3 pos)
    {
        transform.position = pos;
        gameObject.SetActive(true);
    }

    void Deactivate()
    {
        PoolObjects.poolObjects.AddOrRemoveAvailableDiamondsIndex(false, pos);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Any trigger contact counts as a collection, because no collider is filtered.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        SoundsFX.soundsFx.PlaySoundFX(3);
        Prime31.GameServicesManager_Handler.UnlockDiamonds();
        DataManager.dataManager.IncreaseTotalDiamonds();
        PoolObjects.poolObjects.explosions[GetPos()].GetComponent<Explosion>().Activate(gameObject.transform.position);
        PoolObjects.poolObjects.points1[GetPos()].GetComponent<Point1>().Activate(gameObject.transform.position);
        Deactivate();
        int numDiamonds = 1;
        Points.points.AddPoint();
        // Requests one replacement diamond from the pool for each one collected.
        for (int i = 0; i < numDiamonds; i++)
        {
            PoolObjects.poolObjects.ActiveDiamond();
        }
    }
}
