/*
 * Outcomes a test method may expect; UTMethodBehaviorAttribute defaults to eSuccess.
 */
namespace TalraRel.UnitTest.Types.Execution
{
	public enum EnmExpectedResult
	{
		eFail,

		eSuccess,

		ExceptionAndFailure
	}
}
