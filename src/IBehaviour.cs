/// <summary>
/// 每帧执行一次的行为。
/// </summary>
public interface IBehaviour
{
	void Behave();
}
