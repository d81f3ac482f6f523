/*
 * Checks LocalizationManager lookups in English, the fallback for a language without its file and
 * the fallback for an unknown key. The manager is a shared instance, so the language each test
 * sets carries over.
 */
using Xunit;

public class LocalizationTests
{
	[Fact]
	public void GetStringGivesTheCurrentLanguagesTextAndFormatsItsArguments()
	{
		LocalizationManager strings = LocalizationManager.GetInstance();
		strings.currentLanguage = EUserLanguage.ENGLISH;
		Assert.Equal("Kill Streaks", strings.GetString("LOC_KILL_STREAK"));
		// The email is passed first and the name second, yet the name is printed first, so the
		// text places its second argument before its first.
		Assert.Equal("This device is registered to Ann (ann@example.com). Log in with this account?", strings.GetString("LOC_SPHINT6", "ann@example.com", "Ann"));
	}

	[Fact]
	public void ALanguageWithoutItsFileAndAMissingKeyFallBack()
	{
		LocalizationManager strings = LocalizationManager.GetInstance();
		// German gets the English text, and an unknown key comes back unchanged.
		strings.currentLanguage = EUserLanguage.GERMAN;
		Assert.Equal("Kill Streaks", strings.GetString("LOC_KILL_STREAK"));
		Assert.Equal("LOC_NO_SUCH_KEY", strings.GetString("LOC_NO_SUCH_KEY"));
		// The language is set back to English because the next test shares this instance.
		strings.currentLanguage = EUserLanguage.ENGLISH;
	}
}
