using UnityEngine;

/// <summary>
/// Runs the trips of every open country, whether or not its transport panel is shown. It sits on
/// the Camera; First.Start begins the checks once the boosts are read, so trips that ended while the
/// game was closed are paid at start.
/// </summary>
public class TransportController : MonoBehaviour
{
    private bool checking;

    public void ChangeDuration()
    {
        foreach (var country in World.allopen)
        {
            country.ChangeDuration();
        }
    }

    public void BeginCheck()
    {
        ChangeDuration();
        checking = true;
        Update();
    }

    void Update()
    {
        if (!checking) return;
        foreach (var country in World.allopen)
        {
            foreach (var vehicle in country.Transports)
            {
                vehicle.Check();
            }
        }
    }
}
