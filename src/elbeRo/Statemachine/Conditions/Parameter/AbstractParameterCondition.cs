/*
 * Empty base that groups parameter conditions under SerializedCondition.
 */
namespace elbeRo.Statemachine.Conditions.Parameter
{
	public abstract class AbstractParameterCondition : SerializedCondition, IStatemachineCondition
	{}
}
