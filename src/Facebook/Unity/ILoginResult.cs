namespace Facebook.Unity
{
	/// <summary>
	/// Login result.
	/// </summary>
	public interface ILoginResult : IResult
	{
		/// <summary>
		/// Gets the access token.
		/// </summary>
		AccessToken AccessToken
		{
			get;
		}
	}
}
