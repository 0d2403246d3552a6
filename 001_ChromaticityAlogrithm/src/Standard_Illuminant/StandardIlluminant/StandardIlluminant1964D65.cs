namespace ChromaticityAlogrithm.Standard_Illuminant.StandardIlluminant
{
    public sealed class StandardIlluminant1964D65 : IStandardIlluminant
    {
        /// <summary>
        /// White-point tristimulus values, normalised so Y is 100.
        /// </summary>
        public double get_X()
        {
            return 94.810;
        }

        public double get_Y()
        {
            return 100;
        }

        public double get_Z()
        {
            return 107.310;
        }

        /// <summary>
        /// Chromaticity coordinates; x, y and z sum to 1, each being X, Y or Z divided by X+Y+Z.
        /// </summary>
        public double get_x()
        {
            return 0.313816;
        }

        public double get_y()
        {
            return 0.330994;
        }

        public double get_z()
        {
            return 0.355190;
        }
    }
}
