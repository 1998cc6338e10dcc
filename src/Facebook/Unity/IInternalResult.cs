namespace Facebook.Unity
{
	/// <summary>
	/// Internal result to use when we couldn't identify whether this was a specific type or not, but can get other information.
	/// </summary>
	internal interface IInternalResult : IResult
	{
		/// <summary>
		/// Gets the callback id.
		/// </summary>
		string CallbackId
		{
			get;
		}
	}
}
