/*
 * Checks that the TalraRel unit test framework carries its behaviour attributes and request
 * details into an execution result. The assembly, class and method each carry a behaviour
 * attribute whose description or expectations the result reads back. A request built from this
 * assembly and an empty "Run" element feeds both tests. The second test covers how Async and a
 * stress period set StressLevel, and that cloning keeps the identifier.
 */
using System;
using System.Reflection;
using System.Xml;
using TalraRel.Performance;
using TalraRel.UnitTest.Attributes;
using TalraRel.UnitTest.Types.Execution;
using Xunit;

[assembly: UTAssemblyBehavior("BrileTor tests")]

namespace BrileTor.Tests
{
    [UTTypeBehavior("Unit test framework")]
    public class UnitTestFrameworkTests
    {
        [UTMethodBehavior("throws on purpose", ExpectedResult = EnmExpectedResult.ExceptionAndFailure, ExpectedException = typeof(ArgumentException))]
        public void Throwing() { }

        static IUTExecutionRequestInfo Request()
        {
            return new UTExecutionRequestInfo(typeof(UnitTestFrameworkTests).Assembly, new XmlDocument().CreateElement("Run"));
        }

        [Fact]
        public void ResultOfAFailingRunKeepsTheExceptionAndTheExpectedTypeName()
        {
            IUTExecutionRequestInfo info = Request();
            info.Comment = "nightly";
            info[EnmPerformanceType.eCPU_Percent] = new UTPerformanceInfo(EnmPerformanceType.eCPU_Percent);
            MethodInfo method = GetType().GetMethod("Throwing");
            // Passes the MethodInfo of Throwing, so the result takes its expected outcome and
            // exception type from that attribute.
            var result = new UTExecutionResultEvaluation(false, 0.5, method, new ArgumentException("bad"), info, null);

            Assert.Equal(EnmExpectedResult.ExceptionAndFailure, result.ExpectedResult);
            Assert.Equal("System.ArgumentException", result.ExceptionType);
            // This is the short name taken from the attribute, while ExceptionType above is the
            // full name of the thrown exception.
            Assert.Equal("ArgumentException", result.ExpectedExeptionType);
            Assert.Equal("bad", result.ExceptionMessage);
            Assert.Equal("Unit test framework", result.TypeDesc);
            Assert.Equal("BrileTor tests", result.AssemblyDesc);
            Assert.Equal(info.Identifier, result.ExecutionGuid);
            Assert.Equal("nightly", result.Comment);
            Assert.Single(result.PerfInfoCollection);
            // With no deny permission given, the property is an empty string rather than null.
            Assert.Equal(string.Empty, result.DenyPermissionType);
        }

        [Fact]
        public void ASynchronousRequestCannotBeStressedAndAStressPeriodRaisesTheLevel()
        {
            IUTExecutionRequestInfo info = Request();
            info.EndOfStressPeriod = DateTime.Now.AddMinutes(1);
            // While the request is asynchronous and inside a stress period, it reports 20; setting
            // Async to false drops this to 1.
            Assert.Equal(20, info.StressLevel);
            info.Async = false;
            Assert.Equal(1, info.StressLevel);

            // The clone keeps the identifier, so it stands for the same run.
            var copy = (IUTExecutionRequestInfo)((ICloneable)info).Clone();
            Assert.Equal(info.Identifier, copy.Identifier);
            Assert.False(copy.Async);
        }
    }
}
