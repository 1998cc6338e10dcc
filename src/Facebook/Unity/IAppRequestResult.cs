namespace Facebook.Unity
{
	using System.Collections.Generic;

	/// <summary>
	/// Result of App Request.
	/// https://developers.facebook.com/docs/reference/dialogs/requests/
	/// </summary>
	public interface IAppRequestResult : IResult
	{
		/// <summary>
		/// Gets the request ID.
		/// </summary>
		string RequestID
		{
			get;
		}

		/// <summary>
		/// Gets a value indicating who this request was sent to.
		/// </summary>
		IEnumerable<string> To
		{
			get;
		}
	}
}
