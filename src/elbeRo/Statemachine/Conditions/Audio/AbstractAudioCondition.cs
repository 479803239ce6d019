/*
 * Empty base that groups audio conditions under SerializedCondition.
 */
namespace elbeRo.Statemachine.Conditions.Audio
{
	public abstract class AbstractAudioCondition : SerializedCondition, IStatemachineCondition
	{}
}
