namespace Facebook.Unity
{
	using System.Collections.Generic;

	/// <summary>
	/// Result of getting App Links.
	/// </summary>
	public interface IAppLinkResult : IResult
	{
		/// <summary>
		/// Gets the <code>al_applink_data</code>.
		/// </summary>
		IDictionary<string, object> Extras
		{
			get;
		}

		/// <summary>
		/// Gets the Facebook ID <code>fb_ref</code>.
		/// </summary>
		string Ref
		{
			get;
		}

		/// <summary>
		/// Gets the target URL. <code>target_url</code>
		/// </summary>
		string TargetUrl
		{
			get;
		}

		/// <summary>
		/// Gets the url.
		/// </summary>
		string Url
		{
			get;
		}
	}
}
