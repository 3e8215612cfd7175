namespace ASP
{
	/// <summary>
	/// The web application's HttpApplication class.
	/// </summary>
	public class global_asax : System.Web.HttpApplication
	{
	}
}
