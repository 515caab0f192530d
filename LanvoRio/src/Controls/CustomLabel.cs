/*
 * Label subclass that adds a settable Position string to ordinary labels.
 */
using Xamarin.Forms;

namespace LanvoRio.Controls
{
	public class CustomLabel : Label
	{
		public CustomLabel()
		{
		}
		public string Position { get; set; }
	}
}
