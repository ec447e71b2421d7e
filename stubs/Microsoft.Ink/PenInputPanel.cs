// Stand-in for the Windows-only Tablet PC ink platform (Microsoft.Ink), written for this
// project to run under Mono. There is no pen input panel here; it only keeps its settings.
using System;
using System.Windows.Forms;

namespace Microsoft.Ink
{
    public class PenInputPanel : IDisposable
    {
        public Control AttachedEditControl { get; set; }
        public string Factoid { get; set; }
        public void Dispose() { AttachedEditControl = null; }
    }
}
