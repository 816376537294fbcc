/*
 * Holds one public sharpen percent as an ImageParam, set to 10 by its constructor.
 */
using BrileTor.SystemFramework;

namespace BrileTor.FilterManager
{
    public class SharpenParams : ImageParam
    {
        public int percent;

        public SharpenParams()
        {
            this.percent = 10;
        }
    }
}
