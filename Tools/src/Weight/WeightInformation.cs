/*
 * Plain text holder for one scale reading, with fields for weight, weight unit, quantity, quantity
 * unit and percentage.
 */
namespace Tools.Weight
{
    public class WeightInformation
    {
        private string _wdata;
        private string _wunit;
        private string _qdata;
        private string _qunit;
        private string _percentage;

        /// <summary>
        /// The field that WeightReader.ReadInfo fills. GetWeight converts it to a decimal and
        /// treats an empty value as a failed read.
        /// </summary>
        public string WData
        {
            get
            {
                return _wdata;
            }
            set
            {
                _wdata = value;
            }
        }

        public string WUnit
        {
            get
            {
                return _wunit;
            }
            set
            {
                _wunit = value;
            }
        }

        public string QData
        {
            get
            {
                return _qdata;
            }
            set
            {
                _qdata = value;
            }
        }

        public string QUnit
        {
            get
            {
                return _qunit;
            }
            set
            {
                _qunit = value;
            }
        }

        public string Percentage
        {
            get
            {
                return _percentage;
            }
            set
            {
                _percentage = value;
            }
        }
    }
}
