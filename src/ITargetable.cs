public interface ITargetable {
	void LockTarget();
}
