using System;
using System.Collections;

using log4net.Filter;
using log4net.Core;

namespace JalvoVan.Std.Foundation.Logger
{
    /// <summary>
    /// This is a an abstract filter, by which filters one can implement their own filter.
    /// </summary>
    public abstract class SeperateStringsFilter : IFilter
    {
        /// <summary>
        /// Allowed is the zero value, so a filter whose ActivateOptions was never called behaves as
        /// an allow list and calls IsLoggedByConfig with no list built.
        /// </summary>
        enum DecisionDisposition
        {
            Allowed = 0,
            Denied = 1,
            Disabled = 2
        }

        DecisionDisposition m_disposition;
        IFilter m_next = null;

        protected string m_allowedList;
        protected string m_deniedList;
        protected System.Collections.ArrayList m_listFromConfig;
        protected LoggingEvent m_loggingEvent;

        /// <summary>
        /// This function is the filter part of the class. It is here to define only if the logging will know, if will log/ignore the log information passed in.
        /// This function is the base function to be overridden, and is defined in the user's implementation.
        /// </summary>
        /// <returns>True if the logging action is allowed, false if denied for that action</returns>
        protected abstract bool IsLoggedByConfig();

        /// <summary>
        /// This function filters whether the log information is needed to be logged or not.
        /// </summary>
        /// <param name="loggingEvent">The information which is input to the logging function, which need to be filtered by needs</param>
        /// <returns>FilterDecision.Accept if log information needs to be logged, FilterDecision.Deny if information is not needed to be logged.</returns>
        public FilterDecision Decide(LoggingEvent loggingEvent)
        {
            // The event is kept in a field so IsLoggedByConfig can read it; a filter instance
            // shared across threads can see another thread's event here.
            m_loggingEvent = loggingEvent;
            // Disabled means neither list was configured, and every event is accepted without
            // consulting the subclass.
            if (DecisionDisposition.Disabled != m_disposition)
            {
                bool isLogged = IsLoggedByConfig();
                if (DecisionDisposition.Allowed == m_disposition)
                {
                    if (isLogged)
                    {
                        return FilterDecision.Accept;
                    }
                    else
                    {
                        return FilterDecision.Deny;
                    }
                }
                else
                {
                    // Denied inverts the match, so a listed entry is rejected and anything
                    // unlisted passes.
                    if (isLogged)
                    {
                        return FilterDecision.Deny;
                    }
                    else
                    {
                        return FilterDecision.Accept;
                    }
                }
            }
            // This filter never returns Neutral, so filters placed after it in the chain are never
            // reached.
            return FilterDecision.Accept;
        }

        /// <summary>
        /// This function receives the parameters from the configuration file.
        /// </summary>
        public void ActivateOptions()
        {
            // The allowed list wins: when both lists are set, the denied list is ignored.
            if (null != m_allowedList)
            {
                // Split keeps empty entries, so "a;;b" gives three items with an empty middle one,
                // and a trailing ';' adds an empty last item.
                string[] strArrTemp = m_allowedList.Split(';');

                m_listFromConfig = new System.Collections.ArrayList();
                foreach (string tempString in strArrTemp)
                {
                    m_listFromConfig.Add(tempString);
                }

                m_disposition = DecisionDisposition.Allowed;
            }
            else
            {
                if (null != m_deniedList)
                {
                    string[] strArrTemp = m_deniedList.Split(';');

                    m_listFromConfig = new System.Collections.ArrayList();
                    foreach (string tempString in strArrTemp)
                    {
                        m_listFromConfig.Add(tempString);
                    }

                    m_disposition = DecisionDisposition.Denied;
                }
                else
                {
                    // With no list, m_listFromConfig keeps its previous value or null, which is
                    // harmless only because Decide skips the subclass.
                    m_disposition = DecisionDisposition.Disabled;
                }
            }
        }

        /// <summary>
        /// Gets or sets the next filter in the chain.
        /// </summary>
        public IFilter Next
        {
            get
            {
                return m_next;
            }
            set
            {
                m_next = value;
            }
        }
    }
}
