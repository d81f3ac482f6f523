/*
 * Checks how UILocalizationX rewrites its UILabel's text. Parts separated by @ are looked up as
 * keys and joined with no separator, and a part starting with # is kept as literal text. For
 * example, "LOC_STORE_WEAPON@LOC_STORE_BAG@# x2" becomes "WeaponsBag x2", and an empty part adds
 * nothing.
 */
using UnityEngine;
using Xunit;

public class LabelLocalizationTests
{
	[Fact]
	public void ALabelShowsEachKeysTextAndTheLiteralInTheCurrentLanguage()
	{
		Play.NewScene();
		LocalizationManager.GetInstance().currentLanguage = EUserLanguage.ENGLISH;
		GameObject title = new GameObject("Title");
		// The object stays inactive until both components exist, and the translated text is
		// expected as soon as it is activated.
		title.SetActive(false);
		UILabel label = title.AddComponent<UILabel>();
		label.text = "LOC_STORE_WEAPON@LOC_STORE_BAG@# x2";
		UILocalizationX localization = title.AddComponent<UILocalizationX>();
		title.SetActive(true);
		Assert.Equal("WeaponsBag x2", label.text);
		localization.SetText("LOC_STORE_WEAPON@@# x2");
		Assert.Equal("Weapons x2", label.text);
		// Refresh on an emptied label and SetText with an empty string must both leave the label
		// empty.
		label.text = string.Empty;
		localization.Refresh();
		Assert.Equal(string.Empty, label.text);
		localization.SetText("LOC_STORE_BAG");
		localization.SetText(string.Empty);
		Assert.Equal(string.Empty, label.text);
	}
}
