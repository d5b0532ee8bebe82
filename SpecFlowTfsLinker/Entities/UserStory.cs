/*
 * A user story with an id, title, description and test cases, filled through a fluent builder. Its
 * Build checks the required fields first and then requires at least one test case.
 */
using System;
using System.Collections.Generic;
using Common;

namespace SpecFlowTfsLinker.Entities
{
    [Serializable]
    public class UserStory
    {
        public int Id { get; private set; }
        public string Title { get; private set; }
        public string Description { get; private set; }
        public List<TestCase> TestCases { get; private set; }

        private UserStory()
        {
        }

        /// <summary>
        /// Every access returns a new builder wrapping a new, empty story.
        /// </summary>
        public static UsBuilder Builder
        {
            get { return new UsBuilder(); }
        }

        [Serializable]
        public class UsBuilder
        {
            private readonly UserStory _us;

            internal UsBuilder()
            {
                _us = new UserStory();
            }

            public UsBuilder Title(string title)
            {
                _us.Title = title;
                return this;
            }

            public UsBuilder Id(int id)
            {
                _us.Id = id;
                return this;
            }

            public UsBuilder Description(string description)
            {
                _us.Description = description;
                return this;
            }

            /// <summary>
            /// The list is created with the first added case, so a story given no cases keeps
            /// TestCases null and Build rejects it.
            /// </summary>
            public UsBuilder AddTestCase(TestCase testCase)
            {
                if (_us.TestCases == null)
                {
                    _us.TestCases = new List<TestCase>();
                }

                _us.TestCases.Add(testCase);

                return this;
            }

            /// <summary>
            /// Field errors are checked first, so a story with Id 0 and no cases throws
            /// US_BUILD_FAILED rather than the test-case message; success returns the builder's own
            /// instance.
            /// </summary>
            public UserStory Build()
            {
                if (UsHasError())
                {
                    throw new Exception(Resource.US_BUILD_FAILED);
                }
                if (UsHasNoTestCase())
                {
                    throw new Exception(Resource.US_BUILD_FAIL_ONE_TEST_CASE);
                }

                return _us;
            }

            private bool UsHasNoTestCase()
            {
                return _us.TestCases == null || _us.TestCases.Count == 0;
            }

            private bool UsHasError()
            {
                // Id must be positive and both texts non-empty; whitespace-only text passes.
                return _us.Id <= 0 || String.IsNullOrEmpty(_us.Description) || String.IsNullOrEmpty(_us.Title);
            }
        }
    }
}
