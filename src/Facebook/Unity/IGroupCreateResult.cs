namespace Facebook.Unity
{
	/// <summary>
	/// Result of creating a group.
	/// </summary>
	public interface IGroupCreateResult : IResult
	{
		/// <summary>
		/// Gets the group ID.
		/// </summary>
		string GroupId
		{
			get;
		}
	}
}
