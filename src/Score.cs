/// <summary>
/// What the day has earned.
/// </summary>
public class Score
{
    public int Money { get; set; }
}
