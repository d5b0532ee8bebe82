/*
 * Wraps one raw parameter match and derives three values on first read: its quote-stripped text,
 * its kind (int or string), and the configured placeholder that replaces it in a step. Type
 * depends on Parameter and DisplayType depends on Type, so reading DisplayType runs the whole
 * chain.
 */
using System;
using Common;
using Common.ParameterLocator;
using SpecFlowTfsLinker.Cleaner;

namespace SpecFlowTfsLinker.Entities
{
    [Serializable]
    public class StatementParameterPrinter
    {
        private readonly string _initialParameter;
        private Type _type;
        private string _cleanedParameter;
        private string _displayType;
        private string _replacementString;
        private readonly ICleaner _cleaner = new ParameterCleaner();

        public StatementParameterPrinter(string parameter)
        {
            _initialParameter = parameter;
        }

        public string DisplayValue
        {
            get
            {
                // An empty configured format is read again on every access, since only a non-empty
                // value stays cached.
                if (string.IsNullOrEmpty(_replacementString))
                {
                    _replacementString = ServiceParameter.Instance.Parameter.FormatParameter;
                }
                return _replacementString;
            }
        }

        public string DisplayType
        {
            get
            {
                if (string.IsNullOrEmpty(_displayType))
                {
                    _displayType = GetStringFromType();
                }
                return _displayType;
            }
        }

        public string Parameter
        {
            get
            {
                // A parameter that cleans to empty is cleaned again on each read.
                if (string.IsNullOrEmpty(_cleanedParameter))
                {
                    _cleanedParameter = _cleaner.Clean(_initialParameter);
                }
                return _cleanedParameter;
            }
        }

        public Type Type
        {
            get { return _type ?? (_type = TryParse()); }
        }

        private string GetStringFromType()
        {
            if (Type == typeof(int))
            {
                return "int";
            }

            return "string";
        }

        /// <summary>
        /// Tests the quote-stripped text: '42' cleans to 42 and parses, giving int; 'abc' or 4.5
        /// fails and gives string.
        /// </summary>
        private Type TryParse()
        {
            int a;
            return (int.TryParse(Parameter, out a)) ? typeof (int) : typeof (string);
        }
    }
}
