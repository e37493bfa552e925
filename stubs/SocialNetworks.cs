// Stand-in for the phone's share sheet: it records what it is handed.
public static class SocialNetworks
{
	public static string title, url;

	public static void ShareURL(string title, string url)
	{
		SocialNetworks.title = title;
		SocialNetworks.url = url;
	}
}
