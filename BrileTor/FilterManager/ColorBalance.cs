/*
 * Holds color balance settings: cyan-red, magenta-green and yellow-blue arrays with three entries
 * indexed by range, 256-entry red, green and blue lookup tables, a TransferMode and a luminosity
 * flag.
 */
using BrileTor.SystemFramework;

namespace BrileTor.FilterManager
{
    public class ColorBalance
    {
        #region Public Fields

        public bool preserve_luminosity;
        public TransferMode mode;
        public double[] cyan_red;
        public double[] magenta_green;
        public double[] yellow_blue;
        public int[] r_lookup, g_lookup, b_lookup;

        #endregion

        #region Constructors and Destructors

        public ColorBalance()
        {
            this.cyan_red = new double[3];
            this.magenta_green = new double[3];
            this.yellow_blue = new double[3];
            this.r_lookup = new int[256];
            this.g_lookup = new int[256];
            this.b_lookup = new int[256];

            // All three ranges, indices 0 to 2, start with zero adjustment, and
            // preserve_luminosity defaults to true; the lookup tables stay zero-filled.
            for (int i = 0; i <= 2; i++)
            {
                this.ResetRange(i);
            }

            this.preserve_luminosity = true;
        }

        #endregion

        #region Methods

        private void ResetRange(int range)
        {
            this.cyan_red[range] = 0.0;
            this.magenta_green[range] = 0.0;
            this.yellow_blue[range] = 0.0;
        }

        #endregion
    }
}
