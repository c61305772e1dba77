/*
 * Abstract base for overlays tied to a date-time X axis. A control draws them and forwards mouse
 * events to them. Every drawing and mouse hook is an empty virtual, so subclasses override only
 * the ones they need.
 */
using System.Drawing;
using System.Windows.Forms;
using SELBERO.Chart.Classes.Internal;

namespace SELBERO.Chart.Classes {
    public abstract class ChartUserArea : BaseClass {
        public ChartUserArea(string name, ChartXAxisDateTime axis) {
            this.Name = name;
            this.XAxis = axis;
        }

        /// <summary>
        /// Holds no resources of its own, so it releases nothing and returns true.
        /// </summary>
        protected override bool Dispose(bool disposing) {
            return true;
        }

        public virtual void DrawBackground(Control ctrl, Graphics gr, ChartScaleInfo scaleinfo) {

        }
        public virtual void DrawForeground(Control ctrl, Graphics gr, ChartScaleInfo scaleinfo) {

        }

        public virtual void OnMouseDown(Control ctrl, MouseEventArgs e) {

        }
        public virtual void OnMouseMove(Control ctrl, MouseEventArgs e) {

        }
        public virtual void OnMouseUp(Control ctrl, MouseEventArgs e) {

        }

        /// <summary>
        /// Set once by the constructor; subclasses read it to map pixels onto the axis range.
        /// </summary>
        public ChartXAxisDateTime XAxis { get; private set; }

        public string Name { get; private set; }
    }
}
