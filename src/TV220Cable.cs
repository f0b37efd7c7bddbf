/*
 * Holds one cable's name, type, CableVp and CableLoss as values that callers read and set through
 * properties, with no checks on any of them.
 */
using System;
using System.Xml.XPath;

namespace FentaTra
{
    public class TV220Cable
    {
        private string cableName;
        private float cableVp;
        private float cableLoss;
        private TV220CableType cableType;

        /// <summary>
        /// Defaults give an empty name rather than null, the generic cable type, a CableVp of 0.7
        /// and no loss.
        /// </summary>
        public TV220Cable()
        {
            cableName = "";
            cableType = TV220CableType.GENERIC_CABLE_TYPE;
            cableVp = 0.7f;
            cableLoss = 0.0f;
        }

        /// <summary>
        /// Stores the arguments exactly as given, so a null name or any float value is kept
        /// unchanged.
        /// </summary>
        public TV220Cable(String name, TV220CableType type, float vp, float loss)
        {
            cableName = name;
            cableType = type;
            cableVp = vp;
            cableLoss = loss;
        }

        public string CableName
        {
            get { return cableName; }
            set { cableName = value; }
        }

        public float CableVp
        {
            get { return cableVp; }
            set { cableVp = value; }
        }

        public float CableLoss
        {
            get { return cableLoss; }
            set { cableLoss = value; }
        }

        public TV220CableType CableType
        {
            get { return cableType; }
            set { cableType = value; }
        }
    }
}
