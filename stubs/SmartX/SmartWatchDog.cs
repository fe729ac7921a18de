// Stand-in for the panel's hardware watchdog (SmartX.SmartWatchDog), which restarts the panel
// when the program stops serving it. There is no such hardware here: this is a plain
// Component that keeps the two settings 005's designer gives it and does nothing.
using System.ComponentModel;

namespace SmartX
{
    public class SmartWatchDog : Component
    {
        public bool DebugMode { get; set; }

        public long RebootInterval { get; set; }
    }
}
