using System.Collections.Generic;

/// <summary>
/// Analytics as the game reports to it; MFlurryAnd answers it through Flurry.
/// </summary>
public abstract class IFlurry
{
    protected string APIKey;

    public abstract bool Init();
    public abstract void logEvent(string eventName, bool isTimed);
    public abstract void logEventWithParameters(string eventName, Dictionary<string, string> parameters, bool isTimed);
    public abstract void endTimedEvent(string eventName);
    public abstract void onEndSession();
    public abstract void setAge(int age);
    public abstract void setUserId(string userId);
}
