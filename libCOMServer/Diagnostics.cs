/*
 * Exposes a COM-visible class whose two methods return fixed strings.
 */
using System.Runtime.InteropServices;

namespace libCOMServer
{
	[ComVisible(true)]
	public class Diagnostics
	{
		/// <summary>
		/// Returns a one-element string array typed as object, so COM callers receive it as a
		/// variant.
		/// </summary>
		public object GetProcessNames()
		{
			string[] tab = new string[1];
			tab [0] = "Salut";
				return tab;
		}

		public string GetName()
		{
			return "Coucou";
		}
	}
}
