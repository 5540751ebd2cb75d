// Stand-in for the device's soft keyboard (Microsoft.WindowsCE.Forms.InputPanel): this host has a
// real keyboard, so the panel only keeps the Enabled state that the program sets.
namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel
    {
        public bool Enabled { get; set; }
    }
}
