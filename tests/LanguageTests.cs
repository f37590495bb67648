/*
 * Builds one of each localizing component, loads under the given system language, and checks that
 * sprites, UI text, font size, button labels, item sprites, URLs and the share text take their
 * Japanese form only for Japanese. Every object starts with its English value, so English has to
 * leave it as it is.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Parts;

// What the player reads follows the phone's language.
public class LanguageTests : GameTest
{
	[Theory]
	[InlineData(SystemLanguage.Japanese)]
	[InlineData(SystemLanguage.English)]
	public void SpritesTextsItemsAndLinksFollowTheSystemLanguage(SystemLanguage language)
	{
		// The expected names "ja" and "en" match the names of the two sprites made below.
		bool ja = language == SystemLanguage.Japanese;
		Sprite en = new Sprite { name = "en" }, jp = new Sprite { name = "ja" };
		GameObject sprite = null, image = null, text = null, button = null;
		Application.systemLanguage = language;
		// Lamp is saved in slot 0, so the item manager shows it on load and its sprite can be
		// checked.
		PlayerPrefs.SetString("Items", "Lamp,,,,,");
		Load(() => {
			(sprite = Obj("sprite")).Add<SpriteRenderer>().sprite = en;
			sprite.Add<SpriteLocalizerImage>().Set("spJapanese", jp);
			(image = Obj("image")).Add<Image>().sprite = en;
			image.Add<UILocalizerImage>().Set("spJapanese", jp);
			(text = Obj("text")).Add<Text>().text = "Hello";
			text.Add<UILocalizerText>().Set("textJapanese", "こんにちは").Set("fontSize_Ja", 20);
			button = Button("button", Obj("buttons"));
			button.Add<OnMouseUpGUI>().Set("kind", eOnMouseUpKind.Parent).Set("txEn", Obj("en", button)).Set("txJa", Obj("ja", button));
			Item("Lamp").GetComponent<ItemData>().Set("sprite_en", en).Set("sprite_ja", jp);
		}, ("Lamp", 0));
		string expected = ja ? "ja" : "en";
		Assert.Equal(expected, sprite.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(expected, image.GetComponent<Image>().sprite.name);
		Assert.Equal(ja ? "こんにちは" : "Hello", text.GetComponent<Text>().text);
		// 14 is the default size of a UI Text, left unchanged for English; Japanese uses
		// fontSize_Ja, 20.
		Assert.Equal(ja ? 20 : 14, text.GetComponent<Text>().fontSize);
		Assert.Equal(ja, button.transform.Find("ja").gameObject.activeSelf);
		Assert.Equal(!ja, button.transform.Find("en").gameObject.activeSelf);
		Assert.Equal(expected, ItemManager.GetSlotItem("Lamp").sr.sprite.name);
		// ShowItem is called again to check that refreshing the slot keeps the localized sprite.
		ItemManager.ShowItem("Lamp");
		Assert.Equal(expected, ItemManager.GetSlotItem("Lamp").sr.sprite.name);
		Assert.Equal(ja ? "http://games.example/i/" : "http://games.example/ien/", Settings.homeURL);
		Assert.Equal(ja ? "http://games.example/index.html" : "http://games.example/index_en.html", Settings.pcURL);
		// The share text is URL-escaped, so the Japanese phrase is compared in escaped form.
		Assert.Equal(ja, SNSManager_.GetIntroduceString().Contains(WWW.EscapeURL("で遊びませんか？")));
	}
}
