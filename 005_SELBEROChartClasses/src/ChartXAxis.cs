/*
 * Numeric X axis whose bounds default to 0 and 100. Every setter calls the base OnChanged so
 * listeners react, and Range is MaxValue minus MinValue, negative if the minimum is set above the
 * maximum.
 */
namespace SELBERO.Chart.Classes {
    public class ChartXAxis : BaseXAxis {
        private float m_MinValue;
        private float m_MaxValue = 100;
        public ChartXAxis(string name)
            : base(name) {

        }

        public float MinValue {
            get {
                return m_MinValue;
            }
            // Setting both bounds one after the other raises OnChanged twice, once with a
            // half-updated range.
            set {
                m_MinValue = value;
                this.OnChanged();
            }
        }

        public float MaxValue {
            get {
                return m_MaxValue;
            }
            set {
                m_MaxValue = value;
                this.OnChanged();
            }
        }

        public float Range {
            get {
                return m_MaxValue - m_MinValue;
            }
        }
    }
}
