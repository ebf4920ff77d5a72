using System;
using System.Web;
using System.Collections;

namespace JalvoVan.Std.Web.Progress
{
    /// <summary>
    /// Tracks long-running work per progress id as a top-level process plus a stack of nested
    /// subprocesses. All state lives in Application, so every request with the same id sees and
    /// changes the same entry.
    /// </summary>
    public class ProgressHandler
    {
        public ProgressHandler()
        {
        }
        private const string ProcessesKey = "processes";
        //constants
        private const string progressSilentModeKey = "progressSilentMode";

        /// <summary>
        /// The second null check runs under Lock because another request may create the table
        /// between the first check and the Lock. The table is a synchronized wrapper, so single
        /// reads and writes on it are locked, but sequences of them are not.
        /// </summary>
        private static Hashtable GetProcesses() 
        {
            if(HttpContext.Current.Application[ProcessesKey] == null)
            {
                HttpContext.Current.Application.Lock();
                try
                {
                    if(HttpContext.Current.Application[ProcessesKey] == null)
                        HttpContext.Current.Application[ProcessesKey]= Hashtable.Synchronized(new Hashtable());
                }
                finally
                {
                    // Unlocking in finally keeps application state from staying locked if the
                    // assignment throws.
                    HttpContext.Current.Application.UnLock();
                }
            }
            return (HttpContext.Current.Application[ProcessesKey])as Hashtable;
        }

        //we recalculate the normalized value in order to save the calculation time
        //when the process's value is requested
        static void RecalculateNormalizedValue(ProcessData processData)
        {
            // Stack.ToArray yields the top (innermost) first, so reversing puts the outermost
            // subprocess first.
            object[] subs=processData.SubProcesses.ToArray();
            Array.Reverse(subs);
            //normalized position is calculated resursively
            double position=processData.Progress.Position;
            double divider=1.0;
            
            // Example: process at 2 of 10, then a sub with SubLength 4, Length 8 and Position 2: 2
            // + (2/8)*(4/1) = 3 and divider becomes 2. A deeper sub with SubLength 4, Length 100
            // and Position 50 adds (50/100)*(4/2) = 1, giving 4. The result is in main process
            // units, and a zero Length or SubLength yields infinity or NaN.
            for (int i=0; i<subs.Length; i++)
            {
                SubProcessData sub=(SubProcessData)subs[i];
                position=position+(sub.Progress.Position/sub.Progress.Length) * (sub.SubLength/divider);
                // The divider converts the next level's SubLength into main process units, and it
                // accumulates as the nesting deepens.
                divider=divider*sub.Progress.Length/sub.SubLength;
            }

            processData.NormalizedValue=position;
        }

     
		
        /// <summary>
        /// Starts a new process
        /// </summary>
        public static void BeginProcess(double length)
        {

            // Does nothing only when no id is found at all.
            if (GetCurrentProgressId()!=null)
            {
                ProcessData processData=(ProcessData)GetProcesses()[GetCurrentProgressId()];
                if(processData==null) //if process inited was not called
                {
                    processData=new ProcessData();
                    processData.Progress.Length=length;
                    processData.Progress.Position=0;
                    GetProcesses().Add(GetCurrentProgressId(),processData);
                }
                else //process init was called already. 
                {
                    // A subprocess left pending by EndProcess is closed first, so its SubLength is
                    // credited before a new level starts.
                    if (processData.EndProcessCalledForSubProcess)
                    {
                        EndSubProcess(); //complete that process automatically. now we're starting a new subprocess;
                        processData.EndProcessCalledForSubProcess=false;
                    }

                    // A nested BeginProcess must fill the placeholder pushed by BeginSubProcess,
                    // which is marked by Length and Position both being -1. Otherwise it either
                    // throws or creates a subprocess.
                    SubProcessData subData=null;
                    if (processData.SubProcesses.Count>0)
                    {
                        subData=(SubProcessData)processData.SubProcesses.Peek();
                    }
                    //in case someone used the responnce.write for its own needs
                    //and didn't use the begin subprocess first - like we did in report export
                    //we'll create the subprocess for him
                    if((subData==null) ||(subData.Progress.Length!=-1)|| (subData.Progress.Position!=-1))
                    {
                        if (!SilentMode)
                            throw new Exception("BeginProcess: BeginSubProcess not called");
                        else
                        {
                            // The silent fallback sizes the new subprocess to half of what remains
                            // of the main process, for example Length 100 and Position 40 give
                            // SubLength 30.
                            BeginSubProcess((processData.Progress.Length-processData.Progress.Position)/2);
                            subData=(SubProcessData)processData.SubProcesses.Peek();
                        }
                    }
                    // From here on, Position and Inc on this level work in the units of this
                    // length.
                    subData.Progress.Length=length;
                    subData.Progress.Position=0;

                }
            }
            
        }


        /// <summary>
        /// Starts a new sub process
        /// </summary>
        public static void BeginSubProcess(double length)
        {
            ProcessData processData=(ProcessData)GetProcesses()[GetCurrentProgressId()];
            //quietly ignore if we have a Begin Process first
            if (processData==null)
            {
                if (!SilentMode)
                    throw(new Exception("BeginSubProcess: Begin process not called"));
                else
                {
                    //in case we don't have a parent process
                    //just create the process
                    processData=new ProcessData();
                    // Without a parent, the length becomes the top-level process length, and
                    // position -1 matches the placeholder marking.
                    processData.Progress.Length=length;
                    processData.Progress.Position=-1;
                    GetProcesses().Add(GetCurrentProgressId(),processData);
                }
            }
            else //already have a parent process
            {
                if (processData.EndProcessCalledForSubProcess)
                {
                    EndSubProcess(); //complete that process automatically. now we're starting a new subprocess;
                    processData.EndProcessCalledForSubProcess=false;
                }
                // SubLength is measured in the units of the enclosing level, whether that is the
                // parent subprocess or the main process. The -1 values mark the entry as waiting
                // for BeginProcess.
                SubProcessData subData=new SubProcessData();
                subData.SubLength=length;
                //we put the sub process data data into stack
                subData.Progress.Position=-1;
                subData.Progress.Length=-1;
                processData.SubProcesses.Push(subData);
            }
        }

        /// <summary>
        /// Gets/sets the position from within the current subprocess or process
        /// </summary>
        public static double Position
        {
            get
            {
                // -1 means there is no id or no active process. Otherwise this returns the
                // innermost level's position.
                if (GetCurrentProgressId()==null)
                    return -1;
                ProcessData processData=(ProcessData)GetProcesses()[GetCurrentProgressId()];
                if (processData!=null)
                {
                    if (processData.SubProcesses.Count>0)
                        return ((SubProcessData)processData.SubProcesses.Peek()).Progress.Position;
                    else
                        return processData.Progress.Position;
                }
                return -1;
            }
            set
            {
				ProcessData processData=(ProcessData)GetProcesses()[GetCurrentProgressId()];
				double pos=value;
				
                if(processData!=null)
                {
                    // After EndProcess left a subprocess open, a caller may keep counting past its
                    // end. The sub is closed and the excess over its length is carried one-for-one
                    // to the parent. For example, with a closed sub of length 10, parent at 20 and
                    // value 12, pos becomes 22.
                    if ((processData.SubProcesses.Count>0)&&(processData.EndProcessCalledForSubProcess))
                    {
                        double len=((SubProcessData)processData.SubProcesses.Peek()).Progress.Length;
                        EndSubProcess(); //complete that process automatically. now we're starting a new subprocess;
                        processData.EndProcessCalledForSubProcess=false;
                        if (processData.SubProcesses.Count>0)
                        {
                            pos=((SubProcessData)processData.SubProcesses.Peek()).Progress.Position +value -len;
                        }
                        else
                        {
                            pos=processData.Progress.Position + pos - len;
                        }
                    }
                    if ((processData.SubProcesses.Count>0))
                    {					
                        // Only the upper bound is checked. In silent mode the value is clamped to
                        // the length.
                        if (((SubProcessData)processData.SubProcesses.Peek()).Progress.Length<pos)
                        {
                            if (!SilentMode)
                                throw new Exception("SetPosition: Position not able to be more than length");
                            else
                                ((SubProcessData)processData.SubProcesses.Peek()).Progress.Position=((SubProcessData)processData.SubProcesses.Peek()).Progress.Length;
                        }
                        else
                        {
                            ((SubProcessData)processData.SubProcesses.Peek()).Progress.Position=pos;					
                        }
                    } 
                    else 
                    {
                        if (processData.Progress.Length<pos)
                        {
                            if (!SilentMode)
                                throw new Exception("SetPosition: Position not able to be more than length");
                            else
                                processData.Progress.Position=processData.Progress.Length;
                        } 
                        else
                        {
                            processData.Progress.Position=pos;
                        }
                    }

                    // This is recomputed on every set so GetNormalizedValue only reads a stored
                    // number.
                    RecalculateNormalizedValue(processData);
                }
            }
        }

        /// <summary>
        /// The setting is application-wide and affects every request. It defaults to true on first
        /// read, and when it is true the misuse checks stay quiet instead of throwing.
        /// </summary>
        public static bool SilentMode
        {
            get
            {
                if (HttpContext.Current.Application[progressSilentModeKey]==null)
                    HttpContext.Current.Application[progressSilentModeKey]=true;
                return (bool)HttpContext.Current.Application[progressSilentModeKey];
            }
            set
            {
                HttpContext.Current.Application[progressSilentModeKey]=value;
            }
        }

        /// <summary>
        /// promotes position. used if we don't need access to the position data.
        /// </summary>
        /// <param name="amount">the amount to promote</param>
        public static void Inc(double amount)
        {
            // This reads and writes the innermost level. With a pending EndProcess, the setter
            // carries any excess to the parent.
            Position=Position + amount;
        }
		
        /// <summary>
        /// Gets the length of the process or subprocess.
        /// </summary>
        public static double Length
        {
            get
            {
                string progressId=GetCurrentProgressId();
                if (progressId==null)
                    return -1;
                ProcessData processData=(ProcessData)GetProcesses()[progressId];
                if(processData!=null)
                {
                    // Unlike Position, this always returns the top-level length even while a
                    // subprocess is active.
                    return processData.Progress.Length;
                } 
                else 
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Ends a process
        /// </summary>
        public static void EndProcess()
        {
            string progressId=GetCurrentProgressId();
            ProcessData processData=(ProcessData)GetProcesses()[progressId];
            if(processData!=null)
            {
                
                // The entry is removed only when no subprocess is open. Otherwise it is flagged so
                // the next Position set or Begin call closes the sub.
                if (processData.SubProcesses.Count==0) //we don't have a sub process
                {
                    GetProcesses().Remove(progressId);
                }
                else
                {
                    //end process is called, but we still have a sub process which was not ended with endsubprocess
                    //we take care of that, but we also save information about that, in case someone will update
                    //the position again we'll aotumatically call endsubprocess, and then move to main position
                    processData.EndProcessCalledForSubProcess=true; 
                    //if the end process is called and the subprocess position did not reach the end
                    //we complete it automatically
                    if (((SubProcessData)processData.SubProcesses.Peek()).Progress.Length==((SubProcessData)processData.SubProcesses.Peek()).Progress.Position &&
                        processData.Progress.Length==processData.Progress.Position+((SubProcessData)processData.SubProcesses.Peek()).SubLength)
                    {
                        // The sub is finished and the main process would end exactly at its end,
                        // so both are closed now. The recursive call removes the entry or repeats
                        // the check for the next sub. The equality is on doubles, so values must
                        // match exactly.
                        EndSubProcess(); //complete that process automatically. now we're starting a new subprocess;
                        processData.EndProcessCalledForSubProcess=false;
                        EndProcess(); //go again and comnplete the prcoess
     
                    }
                }
            } 
        }
		
        /// <summary>
        /// Ends the subprocess - returns to the parent process
        /// </summary>
        public static void EndSubProcess()
        {
            string progressId=GetCurrentProgressId();
            ProcessData processData=(ProcessData)GetProcesses()[progressId];
            if((processData!=null)&&(processData.SubProcesses.Count>0))
            {
                Stack subProcesses=processData.SubProcesses;
                // The full SubLength of the ended sub is credited to the parent however far the
                // sub actually got, and no check against the parent's length is made.
                if (subProcesses.Count>1)
                {
                    SubProcessData endedSubProcess=(SubProcessData)subProcesses.Pop();
                    ((SubProcessData)subProcesses.Peek()).Progress.Position=((SubProcessData)subProcesses.Peek()).Progress.Position+endedSubProcess.SubLength;
                }
                else //that is the last subprocess - we move to the main process
                {
                    processData.Progress.Position=processData.Progress.Position+((SubProcessData)subProcesses.Pop()).SubLength;
                }
            }
            else
            {
                if (!SilentMode)
                    throw(new Exception("EndSubProcess: BeginSubProcess not called"));
                //quietly ignores the endsubprocess
            }
        }

        /// <summary>
        /// Sets or gets the major caption of current process or subprocess
        /// </summary>
        public static string MajorCaption
        {
            get
            {
				string res;
                ProcessData processData=(ProcessData)GetProcesses()[GetCurrentProgressId()];
                if(processData!=null)
                {
                    res=processData.Progress.MajorCaption;
                    if((res==string.Empty)||(res==null))
                    {//look in the subprocesses
                        // The main caption wins. If it is empty, the innermost non-empty
                        // subprocess caption is used.
                        object[] spa=processData.SubProcesses.ToArray();
                        foreach(SubProcessData spdn in spa)
                        {
                            string str=spdn.Progress.MajorCaption;
                            if((str!=string.Empty)&&(str!=null))
                            {
                                res=str;
                                break;
                            }
                        }
                    }

                    if(res!=null)
                        return res;
                    else
                        return string.Empty;
                } 
                else
                {
                    return "";
                }
            }
            set
            {
                ProcessData processData=(ProcessData)GetProcesses()[GetCurrentProgressId()];
                if(processData!=null)
                {
                    if (processData.SubProcesses.Count>0)
                    {
                        ((SubProcessData)processData.SubProcesses.Peek()).Progress.MajorCaption=value;
                    } 
                    else
                    {
                        processData.Progress.MajorCaption=value;
                    }
                }
                else
                {
                    if (!SilentMode)
                        throw(new Exception("Set MajorCaption : no active process"));
                    //quietly ignore if we don't have an active process
                }
            }
        }
        /// <summary>
        /// Sets or gets the minor caption of current process or subprocess
        /// </summary>
        public static string MinorCaption
        {
            get
            {
                ProcessData processData=(ProcessData)GetProcesses()[GetCurrentProgressId()];
                if(processData!=null) 
                {
                    if (processData.SubProcesses.Count>0)
                    {
                        object[] spa=processData.SubProcesses.ToArray();
                        // The search starts from the end of the array, which is the outermost
                        // subprocess, the opposite order to MajorCaption.
                        for (int i=spa.Length-1; i>=0; i--)
                        {
                            SubProcessData sdp = (SubProcessData)spa[i];
                            if(sdp.Progress.MinorCaption!=string.Empty && sdp.Progress.MinorCaption!=null)
                                return sdp.Progress.MinorCaption;
                        }
                        return processData.Progress.MinorCaption;
                    } 
                    else
                    {
                        return processData.Progress.MinorCaption;
                    }
                } 
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                ProcessData processData=(ProcessData)GetProcesses()[GetCurrentProgressId()];
                if(processData!=null)
                {
                    if (processData.SubProcesses.Count>0)
                    {
                        ((SubProcessData)processData.SubProcesses.Peek()).Progress.MinorCaption=value;
                    } 
                    else
                    {
                        processData.Progress.MinorCaption=value;
                    }
                }
                else
                {
                    if (!SilentMode)
                        throw(new Exception("Set MinorCaption : no active process"));
                    //quietly ignore if we don't have an active process
                }

            }

        }

        /// <summary>
        /// Returns a normalized value of the caption.
        /// The normalized value is the caluclation of the total progress bar
        /// including all subprocesses.
        /// this one is usefull in the case the progress bar is ativated by a client script timer which
        /// does not know about the current level of subprocess of the system.
        /// instead of this we'll return a normalized value of the progress - and the client script will show it.
        /// </summary>
        public static double GetNormalizedValue()
        {
            ProcessData processData=(ProcessData)GetProcesses()[GetCurrentProgressId()];
            if(processData!=null)
                return processData.NormalizedValue;
            else
                return -1;
        }

        #region helper methods
        /// <summary>
        /// The request's ProgressId takes precedence, so one session can run several tracked
        /// processes. Without it, the session id is used.
        /// </summary>
        private static string GetCurrentProgressId()
        {
            if(HttpContext.Current.Request["ProgressId"]!=null)
                return HttpContext.Current.Request["ProgressId"];
			
            if(HttpContext.Current.Session.SessionID!=null)
                return HttpContext.Current.Session.SessionID;
			
            if (!SilentMode)
                throw new Exception("Progress ID was not found.");
            else
                return string.Empty;
        }
        #endregion

    }

    #region additional data definitions for the progress handler
    /// <summary>
    /// Progress is in the subprocess's own units, while SubLength is its size in the parent's
    /// units.
    /// </summary>
    internal class SubProcessData
    {
        public SubProcessData()
        {
        }

        private ProgressData progress;

        public ProgressData Progress
        {
            get
            {
                if (progress==null)
                    progress=new ProgressData();
                return progress;
            }
        }
        private double subLength;

        public double SubLength
        {
            get
            {
                return subLength;
            }
            set
            {
                subLength=value;
            }
        }
    }

    #endregion
}
