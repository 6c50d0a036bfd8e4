/*
 * Exercises three helpers on in-memory objects: the Json parser on nested, escaped and malformed
 * text, the bilinear scaler on a 2×2 texture grown to 3×3, and the Tools panel toggles reached by
 * name, GameObject or CanvasGroup.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

public class PartsTests : GameTest
{
	[Fact]
	public void JsonReadsNestingEscapesAndNumbersAndRejectsMalformedText()
	{
		var json = (Dictionary<string, object>)Json.Deserialize("{\"a\": [1, 2.5, \"x\\n\\u0041\\\"\", true, null, {\"b\": false}], \"c\": -3e2}");
		var list = (List<object>)json["a"];
		// Whole numbers come back as long and fractional ones as double, so 1 must equal 1L.
		Assert.Equal(new object[] { 1L, 2.5, "x\nA\"", true, null }, list.GetRange(0, 5));
		Assert.Equal(false, ((Dictionary<string, object>)list[5])["b"]);
		Assert.Equal(-300.0, json["c"]);
		// Each string breaks one rule (unclosed object, trailing comma, missing colon, cut-off
		// literal, unterminated string, trailing text, no input) and must give null rather than
		// throw.
		foreach (string bad in new[] { "{\"a\": 1", "[1,]", "{\"a\" 1}", "tru", "\"open", "{} x", "" })
			Assert.Null(Json.Deserialize(bad));
	}

	[Fact]
	public void TextureScaleResizesInPlaceAndBlendsNeighbours()
	{
		Texture2D texture = new Texture2D(2, 2);
		texture.SetPixels(new[] { Color.black, Color.white, Color.white, Color.white });
		TextureScale.Bilinear(texture, 3, 3);
		Color[] pixels = texture.GetPixels();
		Assert.Equal((3, 3, 9), (texture.width, texture.height, pixels.Length));
		// Growing 2 to 3 samples source positions 0, 0.5 and 1, so the centre averages one black
		// and three white pixels to 0.75 and edge midpoints give 0.5.
		Assert.Equal((0f, 0.5f, 0.5f, 0.75f, 1f), (pixels[0].r, pixels[1].r, pixels[3].r, pixels[4].r, pixels[8].r));
	}

	[Fact]
	public void ToolsShowAndHidePanelsByNameObjectAndGroupAndAnswerFalseWhenMissing()
	{
		GameObject panel = new GameObject("Panel", typeof(CanvasGroup));
		CanvasGroup group = panel.GetComponent<CanvasGroup>();
		foreach (var (act, shown) in new (System.Func<bool>, bool)[] {
			(() => Tools.hidePanel("Panel"), false), (() => Tools.showPanel("Panel"), true), (() => Tools.hidePanel(panel), false),
			(() => Tools.showPanel(panel), true), (() => Tools.hidePanel(group), false), (() => Tools.showPanel(group), true) })
		{
			Assert.True(act());
			Assert.Equal((shown ? 1f : 0f, shown, shown), (group.alpha, group.interactable, group.blocksRaycasts));
		}
		Assert.False(Tools.hidePanel("missing") || Tools.showPanel("missing") || Tools.hidePanel((GameObject)null)
			|| Tools.showPanel((GameObject)null) || Tools.hidePanel((CanvasGroup)null) || Tools.showPanel((CanvasGroup)null));
	}
}
