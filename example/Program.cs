using System;
using System.Web.UI;
using SuperControls;

// Plays the hosting page's part: renders the menu read from the XML file named by the first argument.
class Program
{
	static void Main(string[] args)
	{
		WebMenu menu = new WebMenu();
		menu.MenuXMLPath = args[0];
		HtmlTextWriter writer = new HtmlTextWriter(Console.Out);
		menu.RenderControl(writer);
		writer.WriteLine();
		writer.Flush();
	}
}
