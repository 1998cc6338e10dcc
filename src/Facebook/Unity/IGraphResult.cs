namespace Facebook.Unity
{
	using System.Collections.Generic;

	/// <summary>
	/// Result of a Graph Api Query.
	/// </summary>
	public interface IGraphResult : IResult
	{
		/// <summary>
		/// Gets the results as a list of string,object pairs.
		/// This is the property to use for most graph api calls that return an json object.
		/// </summary>
		IList<object> ResultList
		{
			get;
		}

		/// <summary>
		/// Gets the texture - this is only valid for the picture query.
		/// </summary>
		UnityEngine.Texture2D Texture
		{
			get;
		}
	}
}
