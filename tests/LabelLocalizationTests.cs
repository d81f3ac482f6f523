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
		title.SetActive(false);
		UILabel label = title.AddComponent<UILabel>();
		label.text = "LOC_STORE_WEAPON@LOC_STORE_BAG@# x2";
		title.AddComponent<UILocalizationX>();
		title.SetActive(true);
		Assert.Equal("WeaponsBag x2", label.text);
	}
}
