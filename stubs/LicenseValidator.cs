// Stand-in for the licence check. The key algorithm and the licence server are not part of this
// project, so no key is accepted, no free licence is confirmed and no trial time is left: the
// program runs as the code runs it for an unlicensed user.
internal static class LicenseValidator
{
	internal static bool IsRegistered(string email, string key)
	{
		return false;
	}

	/// <summary>
	/// Asks the licence server to confirm a free licence; it always refuses.
	/// </summary>
	internal static bool Validate(string email)
	{
		return false;
	}

	internal static bool TryGetRemainingHours(string email, out short hoursLeft)
	{
		hoursLeft = 0;
		return false;
	}
}
