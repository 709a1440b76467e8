/*
 * Static publish hub: a component calls a static raise method, which invokes the matching static
 * event, so every attached handler runs synchronously on the caller's thread, in attach order.
 * Each raise call invokes its event directly, so a handler must be attached first; with none, the
 * call throws NullReferenceException. No state is kept apart from the subscriber lists.
 */
using System;

namespace LANNOTRA
{
  [Serializable]
  public static class EventCenter
  {

    public static event ExceptionHandler ExceptionEvent;
    public static event IOFoundEventHandler FindIOEvent;
    public static event SearchingProgressHandler SearchingEvent;
    public static event ChangeAddressHandler updateAddressEvent;
    public static event ConfigEventHandler doConfigEvent;
    public static event FormActivatedHandler FormActivatedEvent;
    public static event UpdatedIOHandler doUpdateIOEvent;
    public static event AutoConfigEventHandler AutoConfigEvent;

    /// <summary>
    /// These signatures fix what each raise method passes along; changing one breaks every
    /// subscriber of that event.
    /// </summary>
    public delegate void ExceptionHandler(string exceptionSource, string msg);
    public delegate void IOFoundEventHandler(CIO ioModule);
    public delegate void SearchingProgressHandler(CIO ioModule);
    public delegate void ChangeAddressHandler(byte address);
    public delegate void ConfigEventHandler(int grade, string title, string message);
    public delegate void FormActivatedHandler(string id);
    public delegate void UpdatedIOHandler(CIO io);
    public delegate void AutoConfigEventHandler(short slot, AutoConfigStruct configStruct);

    public static void OnAutoConfig(short slot, AutoConfigStruct configStruct)
    {
      AutoConfigEvent(slot, configStruct);
    }
    public static void Raise(string exceptionSource, string message)
    {
      ExceptionEvent(exceptionSource, message);
    }
    public static void FindIO(CIO io) {
      FindIOEvent(io);
    }
    public static void ActivatedEvent(string id) {
      FormActivatedEvent(id);
    }
    public static void SearchProgress(CIO io)
    {
      SearchingEvent(io);
    }
    public static void UpdateAddress(byte address) {
      updateAddressEvent(address);
    }
    public static void ConfigEvent(int grade, string title, string message)
    {
      doConfigEvent(grade, title, message);
    }

    /// <summary>
    /// OnUpdateIOEvent and FindIO both pass a CIO but reach different events, so subscribers tell
    /// them apart by event, not by argument.
    /// </summary>
    public static void OnUpdateIOEvent(CIO io)
    {
      doUpdateIOEvent(io);
    }
  }
}
