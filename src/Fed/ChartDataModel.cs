/*
 * One chart point, holding Freq and dB as floats.
 */
namespace FentaTra.Fed
{
    public class ChartDataModel
    {
        public float Freq { get; set; }

        public float dB { get; set; }
    }
}
