using System;
using System.IO;

using com.quavanex.catjsystem.catjsymonitor;

namespace com.quavanex.catjwsinfra.catjwsicppdispatcher
{
    public class ServerManagerLauncher
    {
        /// <summary>
        /// These fields are static, so one process and one simulator are tracked per process space;
        /// a second start replaces the earlier references.
        /// </summary>
        private static System.Diagnostics.Process _serverProcess = null;

        private static ServerManagerSimulator _simulator = null;

        private static CATIMonitor _monitor = CATMonitorFactory.getInstance().getMonitor( "JWS" );

        /// <summary>
        /// Starts the Server Manager process
        /// NOTE: This method should not be used by client processes, including
        /// the servlet engine.
        /// </summary>
        public virtual void start( int port )
        {
            // Check whether the system property
            // "CATJWS_SIMULATION_SERVER" is set to true
            if( String.Equals( "true", java.lang.System.getProperty( "CATJWS_SIMULATION_SERVER" ), StringComparison.OrdinalIgnoreCase ) )
            {
                // Any casing of "true" selects the in-process simulator instead of launching the
                // executable.
                _simulator = new ServerManagerSimulator( port );
            }
            else
            {
                String command = "GW0SRVMG -httpPort " + port + " -env ServerManager.txt";

                // Printed for tracing only; the process itself is started from startInfo below.
                System.Console.Out.WriteLine( "Launching command: " + command );

                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo( "GW0SRVMG", "-httpPort " + port + " -env ServerManager.txt" );
                startInfo.UseShellExecute = false;
                // Standard output is redirected, so it has to be drained; the reader thread below
                // does this, echoing each line with "SRV: >>> ".
                startInfo.RedirectStandardOutput = true;
                _serverProcess = System.Diagnostics.Process.Start( startInfo );

                //
                // Trace the output of the server process
                //
                new System.Threading.Thread(delegate()
                {
                    System.Console.Out.WriteLine("Begin server trace");

                    try
                    {
                        StreamReader streamReader = new StreamReader( _serverProcess.StandardOutput.BaseStream );

                        String line;
                        while((line = streamReader.ReadLine()) != null)
                        {
                            System.Console.Out.WriteLine("SRV: >>> " + line);
                            System.Console.Out.Flush();
                        }
                    }
                    catch( IOException e )
                    {
                        System.Console.Error.WriteLine( e );
                    }

                    System.Console.Out.WriteLine("End server trace");
                }).Start();

                //
                // Let some time for the server to come up
                //
                try
                {
                    // A fixed five-second wait; readiness is not checked, and an interruption is
                    // only traced before start returns.
                    java.lang.Thread.sleep( 5000L );
                }
                catch( java.lang.InterruptedException e )
                {
                    if( _monitor.isTracing( 1 ) )
                        _monitor.traceException( "Error caught after starting the Server Manager process", e );
                }
            }
        }

        /// <summary>
        /// Terminates the Server Manager process
        /// NOTE: This method should not be used by client processes, including
        /// the servlet engine.
        /// </summary>
        public virtual void stop()
        {
            // Kill is called only while the process is still running; the simulator is stopped on
            // its own, whichever was started.
            if( _serverProcess != null && !_serverProcess.HasExited )
            {
                _serverProcess.Kill();
            }

            if( _simulator != null )
            {
                _simulator.terminate();
            }
        }
    }
}
