public static class Global
{
	// Set by whichever screen handles the back button (Escape) now; null when none does.
	public static System.Action Back;
}
