namespace Facebook.Unity
{
	/// <summary>
	/// A delegate used in Facebook SDK callback handlers.
	/// </summary>
	/// <param name="result">The result of the call.</param>
	public delegate void FacebookDelegate<T>(T result) where T : IResult;
	/// <summary>
	/// A delegate used in Facebook SDK HideUnity calls.
	/// </summary>
	/// <param name="isUnityShown">Whether Unity is shown or not.</param>
	public delegate void HideUnityDelegate (bool isUnityShown);

	/// <summary>
	/// Enum indicating the HTTP method.
	/// </summary>
	public enum HttpMethod
	{
		/// <summary>
		/// The HTTP verb for Graph API requests; only these three are defined.
		/// </summary>
		GET,
		POST,
		DELETE
	}
}
