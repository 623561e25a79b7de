/*
 * Builds the main form, loads the file named by the first command-line argument if there is one,
 * then runs the message loop.
 */
using System;
using System.Windows.Forms;
using LotusAPI;

namespace LanveVan
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			Registry.SetApplicationName(@"Meltenor\LanveVan");

			var form = new FormJsonEditor();

			if (args.Length > 0)
			{
				// Any arguments after the first are ignored.
				form.LoadFile(args[0]);
			}

			Application.Run(form);
		}
	}
}
