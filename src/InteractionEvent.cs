/*
 * Mutable carrier for one input event: device, event kind and an untyped payload such as
 * MouseEventArgs.
 */
namespace MyShapes.SDK
{
  public sealed class InteractionEvent
  {
    private DeviceTypes devicetype;
    private InteractionTaskTypes eventtype;
    private object eventdata;

    public DeviceTypes DeviceType
    {
      get { return devicetype; }
      set { devicetype = value; }
    }

    public InteractionTaskTypes EventType
    {
      get { return eventtype; }
      set { eventtype = value; }
    }

    public object EventData
    {
      get { return eventdata; }
      set { eventdata = value; }
    }

    public InteractionEvent(DeviceTypes deviceType, 
      InteractionTaskTypes eventType, 
      object eventData)
    {
      devicetype = deviceType;
      eventtype = eventType;
      eventdata = eventData;
    }

    /// <summary>
    /// Utility function to cast the data object to the specific type
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public T GetData<T>()
    {
      // A plain cast. It throws InvalidCastException when the payload is not a T, so callers must
      // know what kind of payload goes with each event type.
      return (T)eventdata;
    }
  }
}
