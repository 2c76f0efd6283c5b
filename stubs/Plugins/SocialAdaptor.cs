// Stand-in for the platform sign-in helper: signing in is left to the Social stand-in.
public static class SocialAdaptor
{
	public static void Authenticate() { }
}
