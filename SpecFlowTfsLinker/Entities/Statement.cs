/*
 * Holds one step of a test case with its kind. A StatementCleaner cleans the text when the object
 * is made, and only the Given, When and Then factories can create one, so And is never the stored
 * kind.
 */
using System;
using Common;
using SpecFlowTfsLinker.Cleaner;

namespace SpecFlowTfsLinker.Entities
{
    [Serializable]
    public enum StatementType
    {
        Given,
        When,
        Then,
        And
    }

    [Serializable]
    public class Statement
    {
        public string Value { get; set; }
        public StatementType Type { get; set; }

        private readonly ICleaner _cleaner = new StatementCleaner();

        private Statement(string statement, StatementType statementType)
        {
            // Null or empty text throws with the step kind in the message; whitespace-only text
            // gets through and ends up empty after cleaning.
            if (String.IsNullOrEmpty(statement))
            {
                throw new Exception(string.Format(Resource.STATEMENT_SHOULD_HAVE_A_VALUE, statementType));
            }

            Value = _cleaner.Clean(statement);
            Type = statementType;
        }

        public static Statement Given(string statement)
        {
            return new Statement(statement, StatementType.Given);
        }

        public static Statement When(string statement)
        {
            return new Statement(statement, StatementType.When);
        }

        public static Statement Then(string statement)
        {
            return new Statement(statement, StatementType.Then);
        }
    }
}
