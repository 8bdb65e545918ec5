/// <summary>
/// Declares three start-phase calls; IResetToAwake below is a separate contract.
/// </summary>
public interface ISetToStart
{
	void ResetForStart();
	void ActivateStart();
	void ResetAndActivateStart();
}

public interface IResetToAwake
{
	void ResetToAwake();
}
