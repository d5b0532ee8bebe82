/*
 * A test case that outside code can only read, filled through a fluent builder. Each Given, When
 * or Then call turns its text into a Statement at once. Build returns the case only when every
 * section has a step and a name is set.
 */
using System;
using System.Collections.Generic;
using Common;

namespace SpecFlowTfsLinker.Entities
{
    [Serializable]
    public class TestCase
    {
        public string Name { get; private set; }
        public List<Statement> Given { get; private set; }
        public List<Statement> When { get; private set; }
        public List<Statement> Then { get; private set; }

        private TestCase()
        {
        }

        /// <summary>
        /// Each read yields a fresh builder with its own empty case.
        /// </summary>
        public static BuilderTestCase Builder
        {
            get { return new BuilderTestCase(); }
        }

        [Serializable]
        public class BuilderTestCase
        {
            private readonly TestCase _testCase;

            /// <summary>
            /// All three lists exist from the start, so the Add calls and the Count checks never
            /// meet null.
            /// </summary>
            internal BuilderTestCase()
            {
                _testCase = new TestCase { Given = new List<Statement>(), When = new List<Statement>(), Then = new List<Statement>() };
            }

            public BuilderTestCase Given(string givenStatement)
            {
                _testCase.Given.Add(Statement.Given(givenStatement));
                return this;
            }

            public BuilderTestCase When(string whenStatement)
            {
                _testCase.When.Add(Statement.When(whenStatement));
                return this;
            }

            public BuilderTestCase Then(string thenStatement)
            {
                _testCase.Then.Add(Statement.Then(thenStatement));
                return this;
            }

            public BuilderTestCase Name(string testCaseName)
            {
                _testCase.Name = testCaseName;
                return this;
            }

            /// <summary>
            /// Build hands back the builder's own instance, so later builder calls still change a
            /// case already returned.
            /// </summary>
            public TestCase Build()
            {
                if (TestCaseIsNotCorrect())
                {
                    throw new Exception(Resource.TEST_CASE_BUILD_G_W_T);
                }

                return _testCase;
            }

            /// <summary>
            /// For example, a case with a name, two Given steps and one When but no Then fails
            /// here.
            /// </summary>
            private bool TestCaseIsNotCorrect()
            {
                return _testCase.Given.Count == 0 || _testCase.When.Count == 0 || _testCase.Then.Count == 0 ||
                       String.IsNullOrEmpty(_testCase.Name);
            }
        }
    }
}
