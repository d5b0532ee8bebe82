/*
 * Implements IParameter as a read-only view of DefaultParameter: each getter returns the matching
 * static default and each setter throws NotImplementedException. Code that assigns a setting
 * through IParameter, for example into ServiceParameter.Instance.Parameter when it holds this
 * class, therefore fails, while reads always see the built-in constants. The getters forward to
 * DefaultParameter on every call and the class has no fields, so all instances behave the same.
 */
using System;

namespace Common.ParameterLocator
{
    [Serializable]
    public class UnitTestParameter : IParameter
    {
        public string TfsServerUrl
        {
            get { return DefaultParameter.TfsServerUrl; }
            // Every setter in this class throws, so no setting can be copied into an instance; a
            // caller needing different values has to use an IParameter that stores them.
            set { throw new NotImplementedException(); }
        }

        public string TfsWorkitemType
        {
            get { return DefaultParameter.TfsWorkitemType; }
            set { throw new NotImplementedException(); }
        }

        public string TfsQueryUserStory
        {
            get { return DefaultParameter.TfsQueryUserStory; }
            set { throw new NotImplementedException(); }
        }

        public string FormatParameter
        {
            get { return DefaultParameter.FormatParameter; }
            set { throw new NotImplementedException(); }
        }

        public string FolderName
        {
            // Returns the format with its {0} placeholder still in place; string.Format fills it.
            get { return DefaultParameter.FolderName; }
            set { throw new NotImplementedException(); }
        }

        public string RelativePathToStepDefinitionTemplate
        {
            get { return DefaultParameter.RelativePathToStepDefinitionTemplate; }
            set { throw new NotImplementedException(); }
        }

        public string RelativePathToFeatureTemplate
        {
            get { return DefaultParameter.RelativePathToFeatureTemplate; }
            set { throw new NotImplementedException(); }
        }

        public string FormatDisplayParameter
        {
            get { return DefaultParameter.FormatDisplayParameter; }
            set { throw new NotImplementedException(); }
        }

        public string RegexFindParameter
        {
            get { return DefaultParameter.RegexFindParameter; }
            set { throw new NotImplementedException(); }
        }

        public string RegexCleanStatement
        {
            get { return DefaultParameter.RegexCleanStatement; }
            set { throw new NotImplementedException(); }
        }

        public string RegexFindStatement
        {
            get { return DefaultParameter.RegexFindStatement; }
            set { throw new NotImplementedException(); }
        }

        public string InconclusiveMessage
        {
            get { return DefaultParameter.InconclusiveMessage; }
            set { throw new NotImplementedException(); }
        }
    }
}
