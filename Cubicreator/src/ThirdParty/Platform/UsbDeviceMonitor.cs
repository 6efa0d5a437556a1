/*
 * Watches Windows Management Instrumentation for Plug and Play devices being added or removed, and
 * raises a parameterless plug or unplug event when the device description contains one of three
 * substrings. Start creates two watchers that share one scope, Stop halts them, and Dispose, also
 * run by the finalizer, releases them.
 */
using System;
using System.Management;
using Cubicreator.UICore;

namespace Cubicreator.ThirdParty.Platform{
	public delegate void UsbPluggedEvent();
	public delegate void UsbUnpluggedEvent();

	public class UsbDeviceMonitor{
		~UsbDeviceMonitor(){
			Dispose();
		}

		/// <summary>
		/// Errors are logged rather than thrown, and a field is cleared only after its Dispose
		/// succeeds, so a later call retries a watcher that failed.
		/// </summary>
		public void Dispose(){
			if(plugInWatcher != null){
				try{
					plugInWatcher.Dispose();
					plugInWatcher = null;
				}catch(Exception ex){
					HyTrace.WriteLineError(ex);
				}
			}
			if(unPlugWatcher != null){
				try{
					unPlugWatcher.Dispose();
					unPlugWatcher = null;
				}catch(Exception ex){
					HyTrace.WriteLineError(ex);
				}
			}
		}

		private ManagementEventWatcher plugInWatcher;
		private ManagementEventWatcher unPlugWatcher;

		public void Start(){
			// Both watchers share this scope, with privileges enabled on the connection.
			ManagementScope scope = new ManagementScope("root\\CIMV2"){ Options = { EnablePrivileges = true} };
			// Detect a plug event when a new PnPEntity instance is created  
			WqlEventQuery qPlugIn = new WqlEventQuery("SELECT * FROM __InstanceCreationEvent WITHIN 1 WHERE TargetInstance ISA 'Win32_PnPEntity'");

			plugInWatcher = new ManagementEventWatcher(scope, qPlugIn);
			plugInWatcher.EventArrived += HandlePluggedInEvent;
			plugInWatcher.Start();
            
			// WITHIN 1 makes WMI poll every second, so an event can arrive up to about a second
			// late.
			WqlEventQuery qUnPlug = new WqlEventQuery("SELECT * FROM __InstanceDeletionEvent WITHIN 1 WHERE TargetInstance ISA 'Win32_PnPEntity'");
			unPlugWatcher = new ManagementEventWatcher(scope, qUnPlug);
			unPlugWatcher.EventArrived += HandleUnPluggedEvent;
			unPlugWatcher.Start();
		}

		public void Stop(){
			if(plugInWatcher != null){
				plugInWatcher.Stop();
			}
			if(unPlugWatcher != null){
				unPlugWatcher.Stop();
			}
		}

		public event UsbPluggedEvent usbPlugInEvent;
		
		public event UsbUnpluggedEvent usbUnpluggedEvent;
		/// <summary>
		/// The three checks are independent, so a description such as "USB Serial HVS" matches two
		/// substrings and raises the event twice.
		/// </summary>
		void HandleUnPluggedEvent(object sender, EventArrivedEventArgs e){
			if(usbUnpluggedEvent == null){
				return;
			}
            
			string description = GetDeviceDescription(e.NewEvent);
			// 匹配USB Serial端口
			if(description.ToLower().IndexOf("usb serial") != -1){
				usbUnpluggedEvent();
			}
			// 匹配AtMega USB端口
			if(description.ToLower().IndexOf("atmega") != -1){
				usbUnpluggedEvent();
			}
			// 匹配HVS USB端口
			if(description.ToLower().IndexOf("hvs") != -1){
				usbUnpluggedEvent();
			}
		}
        
		void HandlePluggedInEvent(object sender, EventArrivedEventArgs e){  
			if(usbPlugInEvent == null){
				return;
			}
            
			string description = GetDeviceDescription(e.NewEvent);
			// 匹配USB Serial端口
			if(description.ToLower().IndexOf("usb serial") != -1){
				usbPlugInEvent();
			}
			// 匹配AtMega USB端口
			if(description.ToLower().IndexOf("atmega") != -1){
				usbPlugInEvent();
			}
			// 匹配HVS USB端口
			if(description.ToLower().IndexOf("hvs") != -1){
				usbPlugInEvent();
			}
		}

		/// <summary>
		/// Returns an empty string when the target instance or its Description is null, so the
		/// handlers' ToLower never receives null.
		/// </summary>
		static string GetDeviceDescription(System.Management.ManagementBaseObject newEvent){
			PropertyData instance = newEvent.Properties["TargetInstance"];
			ManagementBaseObject DeviceMBO = (ManagementBaseObject)instance.Value;
			if(DeviceMBO == null){
				return "";
			}
			if(DeviceMBO.Properties["Description"].Value == null){
				return "";
			}
			string str = DeviceMBO.Properties["Description"].Value.ToString();
			return str;
		}
	}

}
