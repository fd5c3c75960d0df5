/// <summary>
/// EXScheduleCom管理的定时器
/// </summary>
public interface IEXSchedule
{
    void Pause();
    void Resume();
    void Destroy();
}
