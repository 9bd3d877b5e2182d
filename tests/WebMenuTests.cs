/*
 * Renders a WebMenu through an HtmlTextWriter into a string and compares it with the exact script
 * expected, which Script builds around the item list. The cases cover an XML file, a bound DataSet
 * that takes precedence over a missing file path, and no source at all. One case checks how
 * captions are escaped and that children are found under ids containing quotes.
 */
using System.Data;
using System.IO;
using System.Web.UI;
using SuperControls;
using Xunit;

public class WebMenuTests
{
	const string Arrow = "<img src=OneStep.gif border=0>";

	static string Render(WebMenu menu)
	{
		StringWriter text = new StringWriter();
		menu.RenderControl(new HtmlTextWriter(text));
		return text.ToString();
	}

	static string Script(string items)
	{
		return "<script language='javascript'>var MENU_ITEMS = [" + items + "];new menu (MENU_ITEMS, MENU_POS);</script>";
	}

	// Each row is menuid, name, root, url.
	static DataSet Menu(params string[][] rows)
	{
		// All columns hold strings, and an empty root marks a top-level item, as in the XML test.
		DataTable table = new DataTable();
		foreach (string column in new[] { "menuid", "name", "root", "url" })
			table.Columns.Add(column);
		foreach (string[] row in rows)
			table.Rows.Add(row);
		DataSet menu = new DataSet();
		menu.Tables.Add(table);
		return menu;
	}

	[Fact]
	public void RendersTheTreeOfTheXmlFile()
	{
		string path = Path.GetTempFileName();
		File.WriteAllText(path, "<menu><item><menuid>1</menuid><name>File</name><root></root><url></url></item>"
			+ "<item><menuid>2</menuid><name>Open</name><root>1</root><url>open.aspx</url></item>"
			+ "<item><menuid>3</menuid><name>Help</name><root></root><url>help.aspx</url></item></menu>");
		try
		{
			// File is a parent, so it gets &nbsp; and the arrow and nests Open. Help has a url and
			// no children, so it is expected with a plain space and null in place of a child list.
			Assert.Equal(Script("\r\n['File&nbsp;" + Arrow + "', null, null,\r\n['Open','open.aspx'],],\r\n\r\n"
				+ "\r\n['Help " + Arrow + "', null, null,null],"), Render(new WebMenu { MenuXMLPath = path }));
		}
		finally
		{
			File.Delete(path);
		}
	}

	[Fact]
	public void BoundDataSetWinsAndPadsNestedParents()
	{
		WebMenu menu = new WebMenu { MenuXMLPath = "no-such-file.xml", PadWidth = 6, ImageArrow = "[>]" };
		menu.DataSource = Menu(new[] { "1", "Tools", "", "" }, new[] { "2", "More", "1", "" }, new[] { "3", "Leaf", "2", "leaf.aspx" });
		// With PadWidth 6, the nested parent More is expected with two &nbsp; against one for
		// Tools, each followed by the custom arrow.
		Assert.Equal(Script("\r\n['Tools&nbsp;[>]', null, null,\r\n['More&nbsp;&nbsp;[>]', null, null,"
			+ "\r\n['Leaf','leaf.aspx'],],\r\n\r\n],\r\n\r\n"), Render(menu));
	}

	[Fact]
	public void RendersNothingWithoutASource()
	{
		Assert.Equal("", Render(new WebMenu()));
	}

	[Fact]
	public void EscapesCaptionsAndFindsChildrenOfQuotedIds()
	{
		WebMenu menu = new WebMenu();
		menu.DataSource = Menu(new[] { "a'b", "x'\"\\\n</script>", "", "" }, new[] { "c", "y", "a'b", "y.aspx" });
		Assert.Equal(Script("\r\n['x\\'\\\"\\\\\\n\\u003c/script\\u003e&nbsp;" + Arrow + "', null, null,"
			+ "\r\n['y','y.aspx'],],\r\n\r\n"), Render(menu));
	}
}
