/*
 * Follows the VPN client's log file line by line on a worker thread and turns known client
 * messages into window state and modal message boxes. It also signals the client to close through
 * a named event. TailVPNLog pairs a FileSystemWatcher with an AutoResetEvent, so it sleeps while
 * the log is idle and wakes when the file grows, then checks each line against a fixed, ordered
 * list of texts. It shares IsVPNConnectionInProgress, board, configKeyHelper and
 * languageDictionary with the rest of the window and reaches the UI only through Dispatcher.
 * ConnectToVPNViaCert starts the client with this same log path, then runs this method on
 * tailVPNThread. DisconnectVPN opens the event name that was passed to the client after --service.
 */
using talnenia.Controller;
using talnenia.SDK;
using talnenia.SDK.Helper;
using welsaTra.ModelHelper;

using Microsoft.Win32;

using Newtonsoft.Json;

using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows.Interop;
using System.Net.Sockets;

namespace welsaTra
{
    /// <summary>
    /// Interaction logic for TalneniaDashboard.xaml
    /// </summary>
    public partial class TalneniaDashboard : Window, INotifyPropertyChanged
    {
        #region FUNCTIONS

        /// <summary>
        /// Follows the VPN client's log as it grows and turns known lines into UI state and
        /// messages. All UI work goes through Dispatcher, so this is meant to run off the UI
        /// thread; on the UI thread, the sleeps and waits below would freeze the window. It returns
        /// only after a break in the loop or an exception, and the finally block runs in both
        /// cases.
        /// </summary>
        private void TailVPNLog()
        {
            // The three resources are declared outside the try so the finally block can reach
            // them. Each stays null until its constructor succeeds, which is why the finally block
            // uses null-conditional calls on the watcher and the event.
            FileStream fileStream = null;
            // The Changed handler calls Set on this event, and Set ends a pending WaitOne early.
            // Because the event resets automatically, it releases one wait and then clears itself,
            // so several Changed events that arrive between two waits count as a single wake-up.
            EventWaitHandle logChangedEvent = null;
            // The watcher only shortens idle waits. Reading does not depend on it, because WaitOne
            // returns after its one-second timeout even when no change was reported.
            FileSystemWatcher fileSystemWatcher = null;

            try
            {
                // This path must match the --log path that ConnectToVPNViaCert passes to the
                // client. Both are built from LocalAppDataTalneniaPath plus
                // Log\privacyguardianvpn.log. If they differ, this method tails a file the client
                // never writes and ends through the 60-second check.
                string fileName = ModelHelper.Constants.LocalAppDataFolder.LocalAppDataTalneniaPath + @"\Log\privacyguardianvpn.log";
                // Starts unsignalled, so the first empty read really waits instead of spinning
                // straight through.
                logChangedEvent = new AutoResetEvent(false);
                // The FileSystemWatcher constructor throws ArgumentException if the Log folder
                // does not exist, which ends the method through the catch before anything is read.
                fileSystemWatcher = new FileSystemWatcher(ModelHelper.Constants.LocalAppDataFolder.LocalAppDataTalneniaPath + @"\Log\");
                // The reader opens later at position 0, so every line already in the file is
                // matched, not only lines written after the open. Writes made during this second
                // are therefore still read, even though no Changed event is raised for them.
                Thread.Sleep(1000);// Allow time for vpn ctrl process to start and create a new log file

                // The filter must name the same file as fileName above, or Changed never fires for
                // it and reading falls back to the one-second timeout alone.
                fileSystemWatcher.Filter = "privacyguardianvpn.log";

                // Events are enabled before the handler is attached, so a change in that short gap
                // raises no Set. The one-second timeout on WaitOne covers any missed signal.
                fileSystemWatcher.EnableRaisingEvents = true;

                // The handler runs on a watcher thread and only signals; all reading and matching
                // stay on this thread.
                fileSystemWatcher.Changed += (s, e) => logChangedEvent.Set();

                // FileShare.ReadWrite lets this open succeed while another process has the log
                // open for writing; a narrower share mode would make it fail with a sharing
                // violation. If the file does not exist yet, the open throws and the method ends
                // through the catch and finally.
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // The reader keeps its own buffer and hands out lines from it before going back to
                // the stream. At the end of the using block, disposing the reader also disposes
                // fileStream.
                using (StreamReader reader = new StreamReader(fileStream))
                {
                    // line holds only the most recent read. A null value means this pass reached
                    // the end of the data written so far.
                    string line = "";
                    // startTime is set once and is not reset, so the 60-second limit counts from
                    // the start of tailing, not from the last line read. A client that keeps
                    // logging without ever connecting still times out.
                    DateTime startTime = DateTime.Now;
                    // vpnIsConnected is local to this call, so each tailing thread starts as not
                    // connected, whatever IsVPNConnected on the window holds.
                    bool vpnIsConnected = false;

                    #region LOG READING SWITCH MESSAGE
                    // The loop has no exit condition of its own. It ends only through break, in
                    // the no-TAP-adapter branch, in both WSAETIMEDOUT paths and in the timeout
                    // check, or through an exception. Matching uses Contains, which compares
                    // ordinally and is case-sensitive, so the same text in different capitals does
                    // not match.
                    while (true)
                    {
                        // ReadLine returns null at the current end of the file, not at a final
                        // end. Lines the client appends later are returned by later calls on the
                        // same reader.
                        line = reader.ReadLine();

                        // Each line read is echoed to the console before matching. When nothing is
                        // read, the wait returns on a Changed signal or after 1000 ms, whichever
                        // comes first. Because line is still null, that pass then goes straight to
                        // the timeout check. ReadLine also returns text at the end of the data
                        // that has no newline yet, so a line caught mid-write arrives as two
                        // pieces, and each piece is matched on its own.
                        if (line != null)
                            Console.WriteLine(line);
                        else
                            logChangedEvent.WaitOne(1000);

                        // This is one else-if chain: a line triggers at most the first branch
                        // whose text it contains. A new pattern placed above another that shares
                        // its text would hide it. Branches without a break show their message and
                        // keep tailing.
                        if (line != null)
                        {
                            // The state of the VPN engine when the vpn ctrl has successfully connected
                            if (line.Contains("Initialization Sequence Completed"))
                            {
                                // The connected state is persisted before the UI update is queued,
                                // so it is stored even if the UI call later fails.
                                configKeyHelper.Update(ModelHelper.Constants.ConfigKey.VpnNetworkState, "4");
                                // No branch of this method writes VpnNetworkState again. The
                                // disconnect branches below change the UI, but they leave the
                                // stored "4" as it is.
                                Console.WriteLine("***VPN Activation Successful!!!!");

                                // BeginInvoke queues the UI change and returns at once, unlike the
                                // Invoke calls in the other branches. vpnIsConnected is therefore
                                // set, and reading continues, before the UI has switched.
                                this.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    // ToggleUIForVPNConnectivity(true) stops the storyboard,
                                    // clears IsVPNConnectionInProgress, sets IsVPNConnected and
                                    // enables only the disconnect button. It also starts a fresh
                                    // read of the privacy score.
                                    ToggleUIForVPNConnectivity(true);
                                }));
                                // vpnIsConnected decides two things below. It switches off the
                                // 60-second connect timeout, and it makes WSAETIMEDOUT mean a lost
                                // connection rather than one that was never made.
                                vpnIsConnected = true;
                            }
                            //------------START of error logs------------
                            else if (line.Contains("Cannot allocate TUN/TAP dev dynamically"))
                            {
                                // Most branches below follow one pattern: echo to the console,
                                // show a modal box through Dispatcher.Invoke, then keep reading.
                                // The branches that also change state or leave the loop say so in
                                // their own comments.
                                Console.WriteLine("Error: Cannot allocate TUN/TAP dev dynamically");
                                // Invoke is synchronous: this thread waits until vpnMessageBox
                                // returns on the UI thread, so no log lines are read meanwhile.
                                // The title is localized, while the body is the literal log text.
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    // vpnMessageBox calls ShowDialog, so Invoke returns only after
                                    // the user closes the box. The 60-second clock keeps running
                                    // meanwhile. For example, if tailing starts at 10:00:00 and a
                                    // box stays open until 10:02:00 without a connection, the
                                    // check at the end of that same pass trips at once.
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Cannot allocate TUN/TAP dev dynamically", false);
                                }));
                            }
                            else if (line.Contains("Cannot load certificate file"))
                            {
                                Console.WriteLine("Error: Cannot load certificate file");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    // The loop keeps running after this box. If the client logs
                                    // the same text again, a second box opens once the first is
                                    // closed, one box for each matching line.
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Cannot load certificate file", false);
                                }));
                            }
                            else if (line.Contains("Connection Name Could Not Be Connected"))
                            {
                                Console.WriteLine("Connection Name Could Not Be Connected");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    // The texts in the match, the console line and the box are
                                    // identical here, so the user sees the client's own wording.
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Connection Name Could Not Be Connected", false);
                                }));
                            }
                            else if (line.Contains("Inactivity timeout (--ping-restart)"))
                            {
                                Console.WriteLine("Error: Inactivity timeout (--ping-restart)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    // This branch changes no state. IsVPNConnected and
                                    // vpnIsConnected keep their values, so a connected UI stays
                                    // connected while the box is shown.
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Inactivity timeout (--ping-restart)", false);
                                }));
                            }
                            else if (line.Contains("Private key password verification failed"))
                            {
                                Console.WriteLine("Error: Private key password verification failed");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Private key password verification failed", false);
                                }));
                            }
                            else if (line.Contains("TCP: connect to address failed, will try again in 5 seconds"))
                            {
                                // This branch sits above the WSAETIMEDOUT branch. A single line
                                // that holds both texts is handled here as a message only, so it
                                // neither disconnects nor ends tailing.
                                Console.WriteLine("Error: TCP: connect to address failed, will try again in 5 seconds");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "TCP: connect to address failed, will try again in 5 seconds", false);
                                }));
                            }
                            else if (line.Contains("TLS Error: TLS key negotiation failed to occur within 60 seconds"))
                            {
                                Console.WriteLine("Error: TLS Error: TLS key negotiation failed to occur within 60 seconds");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    // The box text leaves out the leading "TLS Error: " that the
                                    // matched text and the console line include.
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "TLS key negotiation failed to occur within 60 seconds", false);
                                }));
                            }
                            else if (line.Contains("Unsafe OpenVPN command detected"))
                            {
                                Console.WriteLine("Error: Unsafe OpenVPN command detected");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    // Showing the box does not stop the client. Nothing in this
                                    // branch kills or signals the process.
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Unsafe OpenVPN command detected", false);
                                }));
                            }
                            else if (line.Contains("write to TUN/TAP : Input/output error (code=5)"))
                            {
                                Console.WriteLine("Error: write to TUN/TAP : Input/output error (code=5)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "write to TUN/TAP : Input/output error (code=5)", false);
                                }));
                            }
                            else if (line.Contains("You must define CA file (--ca)"))
                            {
                                // Only the first part of the client's sentence is matched, so this
                                // branch fires whatever follows "(--ca)" on the line, while the
                                // console and the box show the full sentence.
                                Console.WriteLine("Error: You must define CA file (--ca) or PKCS#12 file (--pkcs12)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "You must define CA file (--ca) or PKCS#12 file (--pkcs12)", false);
                                }));
                            }
                            else if (line.Contains("Split DNS is being used however no DNS domains are present"))
                            {
                                // Warnings go through the same modal path as errors, so reading
                                // also pauses here until the box is closed.
                                Console.WriteLine("WARNING: Split DNS is being used however no DNS domains are present");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    // Warnings are shown with the same localized "Error" title as
                                    // errors.
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "WARNING: Split DNS is being used however no DNS domains are present", false);
                                }));
                            }
                            else if (line.Contains("The block-outside-dns option has been ignored"))
                            {
                                Console.WriteLine("Warning: The block-outside-dns option has been ignored");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Warning: The block-outside-dns option has been ignored", false);
                                }));
                            }
                            else if (line.Contains("All TAP-Windows adapters on this system are currently in use."))
                            {
                                Console.WriteLine("Error: All TAP-Windows adapters on this system are currently in use.");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    // The box adds "Please check your Network Connections." to the
                                    // matched text.
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "All TAP-Windows adapters on this system are currently in use. Please check your Network Connections.", false);
                                }));
                                // Unlike most branches, this one also turns the UI back to
                                // disconnected. Tailing continues afterwards, so a later
                                // "Initialization Sequence Completed" can switch it on again.
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    ToggleUIForVPNConnectivity(false);
                                }));
                                // Clearing the flag turns the 60-second check back on. Since
                                // startTime is not reset, the check can end tailing on this same
                                // pass. For example, if tailing started at 10:00:00 and this line
                                // arrives at 10:05:00, 300 seconds is over 60, so the UI is
                                // switched off again and the loop breaks.
                                vpnIsConnected = false;
                            }
                            else if (line.Contains("There are no TAP-Windows adapters on this system"))
                            {
                                // This is one of three branches that call the disconnect handler
                                // and then leave the loop. The other two are the WSAETIMEDOUT
                                // paths.
                                Console.WriteLine("Connection timed out (WSAETIMEDOUT) - Connection lost");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    // The title appends ": TAP Adapter" to the localized "Error",
                                    // and the body is a localized message rather than log text.
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]) + ": TAP Adapter", Convert.ToString(languageDictionary["EllaLioWasUnableToDetectTapAdapter"]), false);
                                }));
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    // The click handler is called directly with null sender and
                                    // event args, so it must not depend on either.
                                    btnVPNDisconnect_Click(null, null);
                                }));
                                vpnIsConnected = false;
                                // The one-second pause comes after the disconnect handler has
                                // returned on the UI thread, and before the break.
                                Thread.Sleep(1000);
                                // Leaving the loop runs the close calls after it and then the
                                // finally block.
                                break;
                            }
                            else if (line.Contains("Exiting due to fatal error"))
                            {
                                Console.WriteLine("Exiting due to fatal error");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    // Here the box body is a localized message, not the log text
                                    // used by most other branches.
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), Convert.ToString(languageDictionary["ExitingDueToFatalError"]), false);
                                }));

                                // Only a connected UI is switched off here. The loop does not
                                // stop, and an attempt that never connected is still subject to
                                // the 60-second check.
                                if (vpnIsConnected)
                                {
                                    this.Dispatcher.Invoke(new Action(() =>
                                    {
                                        ToggleUIForVPNConnectivity(false);
                                    }));
                                }
                            }
                            else if (line.Contains("General failure (ERROR_GEN_FAILURE)"))
                            {
                                // From here down, the branches match Windows Sockets error texts.
                                // Each one shows its text and keeps tailing, except WSAETIMEDOUT,
                                // which disconnects and leaves the loop.
                                Console.WriteLine("General failure (ERROR_GEN_FAILURE)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "General failure (ERROR_GEN_FAILURE)", false);
                                }));
                            }
                            else if (line.Contains("I/O Operation in progress (ERROR_IO_PENDING)"))
                            {
                                Console.WriteLine("I/O Operation in progress (ERROR_IO_PENDING)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "I/O Operation in progress (ERROR_IO_PENDING)", false);
                                }));
                            }
                            else if (line.Contains("I/O Operation in progress (WSA_IO_INCOMPLETE)"))
                            {
                                Console.WriteLine("I/O Operation in progress (WSA_IO_INCOMPLETE)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "I/O Operation in progress (WSA_IO_INCOMPLETE)", false);
                                }));
                            }
                            else if (line.Contains("Interrupted system call (WSAEINTR)"))
                            {
                                Console.WriteLine("Interrupted system call (WSAEINTR)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Interrupted system call (WSAEINTR)", false);
                                }));
                            }
                            else if (line.Contains("Bad file number (WSAEBADF)"))
                            {
                                Console.WriteLine("Bad file number (WSAEBADF)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Bad file number (WSAEBADF)R", false);
                                }));
                            }
                            else if (line.Contains("Permission denied (WSAEACCES)"))
                            {
                                Console.WriteLine("Permission denied (WSAEACCES)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Permission denied (WSAEACCES)", false);
                                }));
                            }
                            else if (line.Contains("Bad address (WSAEFAULT)"))
                            {
                                Console.WriteLine("Bad address (WSAEFAULT)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Bad address (WSAEFAULT)", false);
                                }));
                            }
                            else if (line.Contains("Invalid argument (WSAEINVAL)"))
                            {
                                Console.WriteLine("Invalid argument (WSAEINVAL)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Invalid argument (WSAEINVAL)", false);
                                }));
                            }
                            else if (line.Contains("Too many open files (WSAEMFILE)"))
                            {
                                Console.WriteLine("Too many open files (WSAEMFILE)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Too many open files (WSAEMFILE)", false);
                                }));
                            }
                            else if (line.Contains("Operation would block (WSAEWOULDBLOCK)"))
                            {
                                Console.WriteLine("Operation would block (WSAEWOULDBLOCK)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Operation would block (WSAEWOULDBLOCK)", false);
                                }));
                            }
                            else if (line.Contains("Operation now in progress (WSAEINPROGRESS)"))
                            {
                                Console.WriteLine("Operation now in progress (WSAEINPROGRESS)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Operation now in progress (WSAEINPROGRESS)", false);
                                }));
                            }
                            else if (line.Contains("Operation already in progress (WSAEALREADY)"))
                            {
                                Console.WriteLine("Operation already in progress (WSAEALREADY)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Operation already in progress (WSAEALREADY)", false);
                                }));
                            }
                            else if (line.Contains("Destination address required (WSAEDESTADDRREQ)"))
                            {
                                Console.WriteLine("Destination address required (WSAEDESTADDRREQ)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Destination address required (WSAEDESTADDRREQ)R", false);
                                }));
                            }
                            else if (line.Contains("Message too long (WSAEMSGSIZE)"))
                            {
                                Console.WriteLine("Message too long (WSAEMSGSIZE)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Message too long (WSAEMSGSIZE)", false);
                                }));
                            }
                            else if (line.Contains("Protocol wrong type for socket (WSAEPROTOTYPE)"))
                            {
                                Console.WriteLine("Protocol wrong type for socket (WSAEPROTOTYPE)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Protocol wrong type for socket (WSAEPROTOTYPE)", false);
                                }));
                            }
                            else if (line.Contains("Bad protocol option (WSAENOPROTOOPT)"))
                            {
                                Console.WriteLine("Bad protocol option (WSAENOPROTOOPT)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Bad protocol option (WSAENOPROTOOPT)R", false);
                                }));
                            }
                            else if (line.Contains("Protocol not supported (WSAEPROTONOSUPPORT)"))
                            {
                                Console.WriteLine("Protocol not supported (WSAEPROTONOSUPPORT)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Protocol not supported (WSAEPROTONOSUPPORT", false);
                                }));
                            }
                            else if (line.Contains("Socket type not supported (WSAESOCKTNOSUPPORT)"))
                            {
                                Console.WriteLine("Socket type not supported (WSAESOCKTNOSUPPORT)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Socket type not supported (WSAESOCKTNOSUPPORT)", false);
                                }));
                            }
                            else if (line.Contains("Operation not supported on socket (WSAEOPNOTSUPP)"))
                            {
                                Console.WriteLine("Operation not supported on socket (WSAEOPNOTSUPP)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Operation not supported on socket (WSAEOPNOTSUPP)", false);
                                }));
                            }
                            else if (line.Contains("Protocol family not supported (WSAEPFNOSUPPORT)"))
                            {
                                Console.WriteLine("Protocol family not supported (WSAEPFNOSUPPORT)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Protocol family not supported (WSAEPFNOSUPPORT)", false);
                                }));
                            }
                            else if (line.Contains("Address family not supported by protocol family (WSAEAFNOSUPPORT)"))
                            {
                                Console.WriteLine("Address family not supported by protocol family (WSAEAFNOSUPPORT)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Address family not supported by protocol family (WSAEAFNOSUPPORT)", false);
                                }));
                            }
                            else if (line.Contains("Address already in use (WSAEADDRINUSE)"))
                            {
                                Console.WriteLine("Address already in use (WSAEADDRINUSE)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Address already in use (WSAEADDRINUSE)", false);
                                }));
                            }
                            else if (line.Contains("Network is down (WSAENETDOWN)"))
                            {
                                Console.WriteLine("Network is down (WSAENETDOWN)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Network is down (WSAENETDOWN)", false);
                                }));
                            }
                            else if (line.Contains("Network is unreachable (WSAENETUNREACH)"))
                            {
                                Console.WriteLine("Network is unreachable (WSAENETUNREACH)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Network is unreachable (WSAENETUNREACH)", false);
                                }));
                            }
                            else if (line.Contains("Net dropped connection or reset (WSAENETRESET)"))
                            {
                                Console.WriteLine("Net dropped connection or reset (WSAENETRESET)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Net dropped connection or reset (WSAENETRESET)", false);
                                }));
                            }
                            else if (line.Contains("Software caused connection abort (WSAECONNABORTED)"))
                            {
                                Console.WriteLine("Software caused connection abort (WSAECONNABORTED)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Software caused connection abort (WSAECONNABORTED)", false);
                                }));
                            }
                            else if (line.Contains("Connection reset by peer (WSAECONNRESET)"))
                            {
                                Console.WriteLine("Connection reset by peer (WSAECONNRESET)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    // This branch sits above the WSAETIMEDOUT branch. A line
                                    // holding both texts is shown here as a reset and does not end
                                    // tailing.
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Connection reset by peer (WSAECONNRESET)", false);
                                }));
                            }
                            else if (line.Contains("No buffer space available (WSAENOBUFS)"))
                            {
                                Console.WriteLine("No buffer space available (WSAENOBUFS)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "No buffer space available (WSAENOBUFS)", false);
                                }));
                            }
                            else if (line.Contains("Socket is already connected (WSAEISCONN)"))
                            {
                                Console.WriteLine("Socket is already connected (WSAEISCONN)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Socket is already connected (WSAEISCONN)", false);
                                }));
                            }
                            else if (line.Contains("Socket is not connected (WSAENOTCONN)"))
                            {
                                Console.WriteLine("Socket is not connected (WSAENOTCONN)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Socket is not connected (WSAENOTCONN)", false);
                                }));
                            }
                            else if (line.Contains("Connection timed out (WSAETIMEDOUT)"))
                            {
                                // The same log text is handled two ways. After "Initialization
                                // Sequence Completed" it is treated as a lost connection; before
                                // it, as a connection that was never found. Both paths disconnect
                                // through the click handler and leave the loop.
                                if (vpnIsConnected)
                                {
                                    Console.WriteLine("Connection timed out (WSAETIMEDOUT) - Connection lost");
                                    this.Dispatcher.Invoke(new Action(() =>
                                    {
                                        // This is the only message box in this method opened with
                                        // setTopMost set to true. It keeps the connection-lost
                                        // notice above windows that are not topmost.
                                        vpnMessageBox(Convert.ToString(languageDictionary["ConnectionLost"]), Convert.ToString(languageDictionary["EllaLioVPNHasLostConnection"]), true);
                                    }));
                                    this.Dispatcher.Invoke(new Action(() =>
                                    {
                                        // The handler is called with null sender and args, as in
                                        // the TAP-adapter branch.
                                        btnVPNDisconnect_Click(null, null);
                                    }));
                                    // The break comes right after this, so the reset value is not
                                    // read again in this call.
                                    vpnIsConnected = false;
                                    break;
                                }
                                else
                                {
                                    Console.WriteLine("Connection timed out (WSAETIMEDOUT) - Connection not found");
                                    this.Dispatcher.Invoke(new Action(() =>
                                    {
                                        // Both title and body come from languageDictionary, so a
                                        // missing key produces whatever Convert.ToString gives for
                                        // that lookup.
                                        vpnMessageBox(Convert.ToString(languageDictionary["ConnectionNotFound"]), Convert.ToString(languageDictionary["EllaLioVPNCannotDetect"]), false);
                                    }));
                                    this.Dispatcher.Invoke(new Action(() =>
                                    {
                                        btnVPNDisconnect_Click(null, null);
                                    }));
                                    // vpnIsConnected is already false on this path, so it is not
                                    // reset before leaving.
                                    break;
                                }
                            }
                            else if (line.Contains("Connection refused (WSAECONNREFUSED)"))
                            {
                                Console.WriteLine("Connection refused (WSAECONNREFUSED)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    // This branch sits below the WSAETIMEDOUT branch and only
                                    // shows a message. Repeated refusals each open a box, and if
                                    // no connection completes, the 60-second check ends tailing.
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Connection refused (WSAECONNREFUSED)", false);
                                }));
                            }
                            else if (line.Contains("Too many levels of symbolic links (WSAELOOP)"))
                            {
                                Console.WriteLine("Too many levels of symbolic links (WSAELOOP)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Too many levels of symbolic links (WSAELOOP)", false);
                                }));
                            }
                            else if (line.Contains("File name too long (WSAENAMETOOLONG)"))
                            {
                                Console.WriteLine("File name too long (WSAENAMETOOLONG)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "File name too long (WSAENAMETOOLONG)", false);
                                }));
                            }
                            else if (line.Contains("Host is down (WSAEHOSTDOWN)"))
                            {
                                Console.WriteLine("Host is down (WSAEHOSTDOWN)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Host is down (WSAEHOSTDOWN)", false);
                                }));
                            }
                            else if (line.Contains("No Route to Host (WSAEHOSTUNREACH)"))
                            {
                                Console.WriteLine("No Route to Host (WSAEHOSTUNREACH)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "No Route to Host (WSAEHOSTUNREACH", false);
                                }));
                            }
                            else if (line.Contains("Directory not empty (WSAENOTEMPTY)"))
                            {
                                Console.WriteLine("Directory not empty (WSAENOTEMPTY)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Directory not empty (WSAENOTEMPTY)", false);
                                }));
                            }
                            else if (line.Contains("Too many processes (WSAEPROCLIM)"))
                            {
                                Console.WriteLine("Too many processes (WSAEPROCLIM)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Too many processes (WSAEPROCLIM)", false);
                                }));
                            }
                            else if (line.Contains("Too many users (WSAEUSERS)"))
                            {
                                Console.WriteLine("Too many users (WSAEUSERS)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Too many users (WSAEUSERS)", false);
                                }));
                            }
                            else if (line.Contains("Disc Quota Exceeded (WSAEDQUOT)"))
                            {
                                Console.WriteLine("Disc Quota Exceeded (WSAEDQUOT)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Disc Quota Exceeded (WSAEDQUOT)", false);
                                }));
                            }
                            else if (line.Contains("Stale NFS file handle (WSAESTALE)"))
                            {
                                Console.WriteLine("Stale NFS file handle (WSAESTALE)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Stale NFS file handle (WSAESTALE)", false);
                                }));
                            }
                            else if (line.Contains("Network SubSystem is unavailable (WSASYSNOTREADY)"))
                            {
                                Console.WriteLine("Network SubSystem is unavailable (WSASYSNOTREADY)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Network SubSystem is unavailable (WSASYSNOTREADY)", false);
                                }));
                            }
                            else if (line.Contains("WINSOCK DLL Version out of range (WSAVERNOTSUPPORTED)"))
                            {
                                Console.WriteLine("WINSOCK DLL Version out of range (WSAVERNOTSUPPORTED)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "WINSOCK DLL Version out of range (WSAVERNOTSUPPORTED)", false);
                                }));
                            }
                            else if (line.Contains("Successful WSASTARTUP not yet performed (WSANOTINITIALISED)"))
                            {
                                Console.WriteLine("Successful WSASTARTUP not yet performed (WSANOTINITIALISED)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Successful WSASTARTUP not yet performed (WSANOTINITIALISED)", false);
                                }));
                            }
                            else if (line.Contains("Too many levels of remote in path (WSAEREMOTE)"))
                            {
                                Console.WriteLine("Too many levels of remote in path (WSAEREMOTE)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Too many levels of remote in path (WSAEREMOTE)", false);
                                }));
                            }
                            else if (line.Contains("Host not found (WSAHOST_NOT_FOUND)"))
                            {
                                Console.WriteLine("Host not found (WSAHOST_NOT_FOUND)");
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    // This is the last branch. A line that contains none of the
                                    // texts above is echoed to the console and otherwise ignored.
                                    vpnMessageBox(Convert.ToString(languageDictionary["Error"]), "Host not found (WSAHOST_NOT_FOUND)", false);
                                }));
                            }
                        }

                        // This runs on every pass, whether or not a line was read. An empty read
                        // waits at most one second, so the check fires within about a second of
                        // the limit. startTime is taken after the one-second sleep and the file
                        // open, so with startTime at 10:00:00 the first pass after 10:01:00
                        // without "Initialization Sequence Completed" trips it, and tailing ends.
                        if ((DateTime.Now - startTime).TotalSeconds > 60 && !vpnIsConnected)
                        {
                            // ToggleUIForVPNConnectivity(false) stops the storyboard, clears
                            // IsVPNConnected and enables only the connect button. It runs before
                            // the client is told to stop.
                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                ToggleUIForVPNConnectivity(false);
                            })); 
                            Console.WriteLine("**Timeout hit when connecting to VPN process");
                            // Closing the client's standard input is the signal for it to stop.
                            // The null-conditional covers a null vpnCtrlProcess.
                            // Process.StandardInput throws InvalidOperationException when input
                            // was not redirected, which would land in the catch below and end
                            // tailing.
                            vpnCtrlProcess?.StandardInput?.Close();
                            // After this break, lines the client writes are not matched by this
                            // thread.
                            break;
                        }
                    }
                    #endregion
                    // Reached only through a break. The watcher is disposed before the event is
                    // closed, so a late Changed handler cannot call Set on a closed handle. The
                    // using then disposes the reader, which closes the already closed stream again
                    // without effect.
                    fileStream.Close();
                    // On this path the watcher and the event are released here and then again in
                    // the finally block. A second Dispose or Close has no further effect.
                    fileSystemWatcher.Dispose();
                    logChangedEvent.Close();
                }
            }
            catch (Exception lve)
            {
                // Exceptions are logged and not rethrown, so a failed open or a dispatcher error
                // ends tailing with only the log entry to show for it.
                Helper.WriteLogEntries(lve, "TalneniaDashboard => TailVPNLog");
            }
            finally
            {
                // Runs on every exit, break or exception, so the progress animation stops,
                // IsVPNConnectionInProgress is cleared and the watcher and event are released even
                // when tailing failed before the first read. board may be null here.
                board?.Stop(this);
                // The flag is cleared here as well as in ToggleUIForVPNConnectivity, because the
                // exception path and the WSAETIMEDOUT and TAP-adapter breaks may not call that
                // method with the UI state this needs.
                this.IsVPNConnectionInProgress = false;
                // On an exception thrown before the loop, this is the only place the watcher is
                // released.
                fileSystemWatcher?.Dispose();
                // Closing the event after disposing the watcher keeps the same order as the break
                // path, so no late Changed handler reaches a closed handle.
                logChangedEvent?.Close();
            }
        }

        /// <summary>
        /// Signals the VPN client to close through a named event, "CloseEllaLioVPN", that can be
        /// shared across processes. OpenExisting does not create the event. If no process has
        /// created it, OpenExisting throws WaitHandleCannotBeOpenedException, which is only logged,
        /// and nothing is signalled.
        /// </summary>
        private void DisconnectVPN()
        {
            // The name opened here matches the CloseEllaLioVPN argument that ConnectToVPNViaCert
            // passes after --service. Signalling it does not stop the tailing thread, which keeps
            // reading until one of its own break conditions.
            try
            {
                using (EventWaitHandle closeVpnEvent = EventWaitHandle.OpenExisting("CloseEllaLioVPN"))
                {
                    // Whether the signal stays set or resets after one waiter depends on how the
                    // creating process made the event, not on this call.
                    closeVpnEvent.Set();
                    // The using block disposes the handle again after this Close, and the second
                    // call has no further effect.
                    closeVpnEvent.Close();
                }
            }
            catch (Exception exception)
            {
                // A failed open or Set is only logged, so callers get no sign of whether the
                // signal was sent, and no UI state is changed here.
                Helper.WriteLogEntries(exception, "TalneniaDashboard => DisconnectVPN");
            }
        }
        #endregion
    }
}
