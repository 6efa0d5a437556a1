/*
 * Central command hub. The synchronous NotifyCommand overloads record each command in the history
 * manager and then hand it to the editors through the form editor manager. The NotifyCommandAsync
 * overloads queue a message for a background thread instead. The singleton's constructor starts
 * that thread, which polls the shared queue every 10 ms, takes one message at a time under a lock
 * on the queue, and dispatches it. Dispatch handles serial-port plug events, the toolbar's
 * connection state, stopping a print and writing trace text, and may queue more messages itself.
 * ReleaseInstance ends the polling loop.
 */
using System.Collections.Generic;
using System;
using System.Threading;
using Cubicreator.UIs;
using System.Collections;
using Cubicreator.ThirdParty.Platform;
using System.Diagnostics;
using Cubicreator.ThirdParty.Util;

namespace Cubicreator.UICore
{
    public class HyCommandManager
    {
        /// <summary>
        /// A queued command with its positional arguments; DispatchMessage defines what each index
        /// holds for each command.
        /// </summary>
        class HyMessageData
        {
            public HyCommandType Command;
            public object[] DataArray;
        }

        //표준명령을 처리하는 싱글톤 클래스
        private static HyCommandManager m_Instance;

        private Thread m_MessageThread;

        /// <summary>
        /// Set by ReleaseInstance and read by the pump thread on each loop pass.
        /// </summary>
        private bool m_RequestStop;

        private Queue<HyMessageData> m_MessageQueue;
        
        // constructor is private
        private HyCommandManager()
        {
            // The queue must exist before the thread starts, since the pump reads it straight
            // away. The thread is a foreground thread by default, so it keeps the process alive
            // until ReleaseInstance is called.
            m_MessageQueue = new Queue<HyMessageData>();
            m_MessageThread = new Thread(MessagePump);
            m_MessageThread.Start();
        }

        // return this instance
        public static HyCommandManager GetInstance()
        {
            // The first call creates the instance and with it starts the pump thread.
            if (m_Instance == null)
            {
                m_Instance = new HyCommandManager();
            }

            return m_Instance;
        }

        // relase this instance
        public void ReleaseInstance()
        {
            // The pump exits after its current sleep. Messages still queued are not dispatched,
            // and the thread is not joined.
            m_RequestStop = true;
        }

        // notify command
        public void NotifyCommand(System.Object sender, HyCommandType eCommand)
        {
            // History is recorded before the editors are updated, and no argument array is passed.
            HyHistoryManager.GetInstance().
                AddHistory(sender, eCommand, null);
            HyFormEditorManager.GetInstance().
                UpdateStatus(sender, eCommand, null);
        }

        // notify command with a param
        public void NotifyCommand(System.Object sender, HyCommandType eCommand
            , System.Object oParam)
        {
            // notify all editors

            HyHistoryManager.GetInstance().
                AddHistory(sender, eCommand, new object[] {  oParam  });
            HyFormEditorManager.GetInstance().
                UpdateStatus(sender, eCommand, new object[] {  oParam  });
        } // NotifyCommand

        // notify command with two params
        public void NotifyCommand(System.Object sender, HyCommandType eCommand
            , System.Object oParam1, System.Object oParam2)
        {

            HyHistoryManager.GetInstance().
                AddHistory(sender, eCommand, new object[] {  oParam1, oParam2  });
            HyFormEditorManager.GetInstance().
                UpdateStatus(sender, eCommand, new object[] {  oParam1, oParam2  });
        } // NotifyCommand

        // notify command with param arrays
        public void NotifyCommand(System.Object sender, HyCommandType eCommand
            , params System.Object[] arrParam)
        {
            // The caller's array is handed as is to both managers. Calls with exactly one or two
            // extra arguments bind to the fixed-arity overloads above instead.
            HyHistoryManager.GetInstance().
                AddHistory(sender, eCommand, arrParam);
            HyFormEditorManager.GetInstance().
                UpdateStatus(sender, eCommand, arrParam);
        } // NotifyCommand

        public void NotifyCommandAsync(System.Object sender, HyCommandType eCommand)
        {
            // The sender is not kept in the message, so dispatch never sees it.
            HyMessageData messageData = new HyMessageData();
            messageData.Command = eCommand;
            messageData.DataArray = null;

            // Locks the queue because the pump thread dequeues from it concurrently.
            lock (m_MessageQueue)
            {
                m_MessageQueue.Enqueue(messageData);
            }
        }

        public void NotifyCommandAsync(System.Object sender, HyCommandType eCommand, System.Object oParam)
        {
            // Wraps the single argument and forwards it to the array overload.
            NotifyCommandAsync(sender, eCommand, new object[] { oParam });
        }

        public void NotifyCommandAsync(System.Object sender, HyCommandType eCommand,
            System.Object oParam1, System.Object oParam2)
        {
            NotifyCommandAsync(sender, eCommand, new object[] { oParam1, oParam2 });
        } // NotifyCommand

        // notify command with param arrays
        public void NotifyCommandAsync(System.Object sender, HyCommandType eCommand, System.Object[] arrParam)
        {
            HyMessageData messageData = new HyMessageData();
            messageData.Command = eCommand;
            messageData.DataArray = arrParam;

            lock (m_MessageQueue)
            {
                m_MessageQueue.Enqueue(messageData);
            }
        } // NotifyCommand

        // init this instance
        internal void Init()
        {
        }

        private void MessagePump()
        {
            // Handles at most one message per pass and sleeps 10 ms after each, so at most about
            // 100 messages a second are drained.
            while (!m_RequestStop)
            {
                if (m_MessageQueue.Count > 0)
                {
                    HyMessageData msg = null;
                    lock (m_MessageQueue)
                    {
                        msg = m_MessageQueue.Dequeue();
                    }
                    // Dispatch runs outside the lock, so producers are not held up while a handler
                    // runs.
                    DispatchMessage(msg);
                }
                Thread.Sleep(10);
            }
        }

        void DispatchMessage(HyMessageData oMessage)
        {
            if (oMessage == null)
                return;

            switch (oMessage.Command)
            {
                case HyCommandType.CMD_COMM_PORT_PLUG_IN:
                case HyCommandType.CMD_COMM_PORT_UNPLUGGED:
                    {
                        // DataArray[0] says whether the user asked for enumeration; only then is a
                        // result box shown.
                        bool bEnumerate = (bool)oMessage.DataArray[0];
                        // find mireto device and connect to the device
                        bool bRetVal = false;
                        string strPortName = "";
                        // Fills the found flag and port name; the third argument is true for
                        // unplug events.
                        HySerialUtil.CheckMiretoDevice(ref bRetVal, ref strPortName, 
                            (oMessage.Command == HyCommandType.CMD_COMM_PORT_UNPLUGGED));
                        if (bRetVal == true)
                        {
                            HyTrace.WriteLineInfo("USB device added %s", strPortName);
                            HyFormEditorManager.GetInstance().
                                UpdateStatus(
                                    null,
                                    HyCommandType.CMD_COMM_MIRETO_PLUGIN,
                                    new object[] { bRetVal, strPortName });
                            // The toolbar update is queued rather than done here, so it runs on a
                            // later pump pass.
                            this.NotifyCommandAsync(this, HyCommandType.CMD_COMM_STATE_UPDATE,
                                HyComStatusType.COM_STATUS_CONNECTED);
                            // The box is posted through BeginInvoke when the main window exists,
                            // so the pump is not held until the user closes it.
                            if (bEnumerate == true)
                                WinUtil.ShowMessageBoxParent(strPortName + " is found!");

                            HyUSBSerialPrint.GetInstance().UpdatePortName(strPortName);
                        }
                        else
                        {
                            // A removal is reported only when a port name came back from the
                            // check.
                            if (string.IsNullOrEmpty(strPortName) == false)
                            {
                                HyTrace.WriteLineInfo("USB device removed %s", strPortName);
                                HyFormEditorManager.GetInstance().
                                    UpdateStatus(
                                        null,
                                        HyCommandType.CMD_COMM_MIRETO_UNPLUGIN,
                                        new object[] { bRetVal, strPortName });
                                this.NotifyCommandAsync(this, HyCommandType.CMD_COMM_STATE_UPDATE,
                                    HyComStatusType.COM_STATUS_DISCONNECTED);
                            }

                            if (bEnumerate == true)
                                WinUtil.ShowMessageBoxParent("Port not found!");
                        }

                        break;
                    }
                
                case HyCommandType.CMD_COMM_STATE_UPDATE:
                    {
                        // The button may not exist yet, and then the state is simply dropped.
                        HyStatusButton stateButton = (HyStatusButton)HyToolBarManager.GetInstance().FindButton(HyButtonAction.STATE_COM_CONNECTION);
                        if (stateButton != null)
                        {
                            stateButton.SerialState = (HyComStatusType)(oMessage.DataArray[0]);
                        }
                        break;
                    }
                
                case HyCommandType.CMD_COMM_PRINTING_STOP_ASYNC:
                    {
                        // DataArray holds the printer at index 0 and the ready-status flag at
                        // index 1.
                        HyUSBSerialPrint printer = (HyUSBSerialPrint)oMessage.DataArray[0];
                        bool bChangeReadyStatus = (bool)oMessage.DataArray[1];
                        printer.PrintStop(bChangeReadyStatus, false);
                        break;
                    }

                case HyCommandType.CMD_TRACE_MESSAGE:
                    {
                        // trace string
                        HyFrmOutput.HyStringWriter w = (HyFrmOutput.HyStringWriter)oMessage.DataArray[0];
                        // Index 0 is the writer, 1 the trace level and 2 the text; the write
                        // happens on the pump thread.
                        System.Diagnostics.TraceLevel nLevel = (System.Diagnostics.TraceLevel)oMessage.DataArray[1];
                        string strText = (string)oMessage.DataArray[2];
                        System.Diagnostics.TraceSwitch sw = (System.Diagnostics.TraceSwitch)oMessage.DataArray[3];
                        w.WriteLine(strText, nLevel);
                        break;
                    }
            }
        }
    }
}
