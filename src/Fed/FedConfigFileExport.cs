/*
 * Declares an empty export class and a bindable model pairing an integer inclusion flag with a
 * list of float values.
 */
using System.Collections.Generic;

namespace FentaTra.Fed
{
    public class FedConfigFileExport
    {
        public FedConfigFileExport()
        {  
        }
    }
    public class FedConfigFileExportModel : ObservableObject
    {
        public int Included { get; set; }
        public List<float> Data { get; set; }
    }
}
