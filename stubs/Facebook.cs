// Stand-in for the Facebook SDK (Facebook.Unity): initialization and app activation, printed; IResult and
// AccessToken are the types that the SDK's interfaces in src/Facebook use.
namespace Facebook.Unity
{
	public delegate void InitDelegate();

	public interface IResult
	{
	}

	public class AccessToken
	{
	}

	public static class FB
	{
		public static bool IsInitialized { get; private set; }

		public static void Init(InitDelegate onInitComplete)
		{
			IsInitialized = true;
			UnityEngine.Debug.Log("Facebook: SDK initialized");
			onInitComplete();
		}

		public static void ActivateApp()
		{
			UnityEngine.Debug.Log("Facebook: app activated");
		}
	}
}
