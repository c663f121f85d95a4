/*
 * Holds at most one upload handler per concrete type, keyed by the type's full name. Adding a
 * handler whose type is already present is ignored. The type checks look at the runtime type of
 * the argument, so a throwaway instance is enough to query or remove.
 */
using ASInterfaces.UserInterfaces;
using System.Collections.Generic;
using System.Linq;

public class UploadHandlerCollection
{
    private Dictionary<string, ICBFlightLogUploadHandler> m_UploadHandlers;


    public UploadHandlerCollection()
    {
        m_UploadHandlers = new Dictionary<string, ICBFlightLogUploadHandler>();
    }

    public void AddUploadHandler(ICBFlightLogUploadHandler handler)
    {
        if (m_UploadHandlers == null)
        {
            m_UploadHandlers = new Dictionary<string, ICBFlightLogUploadHandler>();
        }
        // A second handler of the same type is dropped and the first one registered is kept.
        if (m_UploadHandlers.ContainsKey(handler.GetType().ToString())== false)
        {
            m_UploadHandlers.Add(handler.GetType().ToString(), handler);
        }
    }

    public List<ICBFlightLogUploadHandler> UploadHandlers
    {
        get
        {
            // Returns a new list, so changing it does not change the collection.
            return m_UploadHandlers.Values.ToList();
        }
    }

    public void AddHandlerOfType<T>(T arg) where T : ICBFlightLogUploadHandler
    {
        if (this.ContainsHandlerOfType<T>(arg)== false)
        {
            m_UploadHandlers.Add(arg.GetType().ToString(), (ICBFlightLogUploadHandler)arg);
        }
    }

    public void RemoveHandlerOfType<T>(T arg)
    {
        if (this.ContainsHandlerOfType(arg))
        {
            // Removes by key only; the instance passed here need not be the one stored.
            m_UploadHandlers.Remove(arg.GetType().ToString());
        }
    }

    public bool ContainsHandlerOfType<T>(T arg)
    {
        bool result = false;
        if (m_UploadHandlers.ContainsKey(arg.GetType().ToString()))
        {
            result = true;
        }
        return result;
    }
}
