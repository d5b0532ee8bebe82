/*
 * Keeps one shared holder, created on the first Instance read, whose Parameter stays null until a
 * caller assigns an IParameter.
 */
using System;

namespace Common.ParameterLocator
{
    [Serializable]
    public class ServiceParameter
    {
        private static ServiceParameter _service;

        public static ServiceParameter Instance
        {
            get { return _service ?? (_service = new ServiceParameter()); }
        }

        public IParameter Parameter { get; set; }
    }
}
