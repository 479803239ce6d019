/*
 * Empty base that groups UI actions under SerializedAction's callbacks.
 */
namespace elbeRo.Statemachine.Actions.UI
{
	public abstract class AbstractUIAction : SerializedAction, IStatemachineAction
	{}
}
