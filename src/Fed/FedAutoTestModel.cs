/*
 * Holds one row of auto-test output as four strings, name, type, value and state, each setter
 * raising a property-changed event under its property's name so bound views refresh.
 */
using System;

namespace FentaTra.Fed
{
    public class FedAutoTestModel : ObservableObject
    {
        private string _fedTestName = null;
        private string _fedTestType = null;
        private string _fedTestValue = null;
        private string _fedTestState = null;

        public FedAutoTestModel()
        {
        }
        /// <summary>
        /// Only the name is set; type, value and state stay null.
        /// </summary>
        public FedAutoTestModel(string fedTestName)
        {
            _fedTestName = fedTestName;
        }
        public FedAutoTestModel(string fedTestName, string fedTestType, string fedTestValue, string fedTestState)
        {
            _fedTestName = fedTestName;
            _fedTestType = fedTestType;
            _fedTestValue = fedTestValue;
            _fedTestState= fedTestState;
        }

        public string FedTestName
        {
            get
            {
                return _fedTestName;
            }
            set
            {
                _fedTestName = value;
                RaisePropertyChangedEvent("FedTestName");
            }
        }

        public string FedTestType
        {
            get
            {
                return _fedTestType;
            }
            set
            {
                _fedTestType = value;
                RaisePropertyChangedEvent("FedTestType");
            }
        }

        public string FedTestValue
        {
            get
            {
                return _fedTestValue;
            }
            set
            {
                _fedTestValue = value;
                RaisePropertyChangedEvent("FedTestValue");
            }
        }

        public string FedTestState
        {
            get
            {
                return _fedTestState;
            }
            set
            {
                _fedTestState = value;
                RaisePropertyChangedEvent("FedTestState");
            }
        }

        /// <summary>
        /// Joins the four fields with commas and ends with Environment.NewLine; null fields become
        /// empty text, so a model holding only the name "Loss" gives "Loss,,," plus the newline.
        /// </summary>
        public override string ToString()
        {
            return FedTestName + "," + FedTestType + "," + FedTestValue + "," + FedTestState + Environment.NewLine;
        }
    }

}
