using System;

namespace melretro.GBI.Common.Interfaces
{
    /// <summary>
    /// Interface to implement on plug-ins which require a connection
    /// </summary>
    public interface IConnectable
    {
        /// <summary>
        /// This event is fired each time the 'Connected' property is set. Use this event to update the plug-in user interface.
        /// </summary>
        event EventHandler ConnectionChanged;

        /// <summary>
        /// Implement here the logic you want to execute each time the 'Connected' property is set.
        /// </summary>
        /// <remarks>
        /// IMPORTANT: You must call this function inside each 'Connected' setter, and also inside the constructor if 'Connected' is explicitly initialized.
        /// Remember that the ConnectionChanged event may be subscribed after the constructor is executed, so you MUST always call this function inside the constructor 
        /// to make sure the user interface is aligned with the connection status.
        /// </remarks>
        void OnConnectionChanged(object sender, EventArgs e);

        /// <summary>
        /// Used whenever a modal dialog is needed to perform a 'Connect' operation
        /// </summary>
        IDialogService ConnectionDialogService { get; set; }

        /// <summary>
        /// Gets whether the plug-in is connected or not. Must fire 'ConnectionChanged' event each time this value changes.
        /// </summary>
        bool Connected { get; }

        /// <summary>
        /// Use this string to show something like 'Connected to: "Foo".'
        /// </summary>
        string ConnectionStatus { get; }

        /// <summary>
        /// This function is called to perform a connection operation.
        /// </summary>
        /// <param name="parameter">This could be the string containing the connectionString of the plugin to connect to</param>
        bool Connect(object parameter = null);

        /// <summary>
        /// Returns whether disconnection is disabled or not
        /// </summary>
        bool CanDisconnect { get; }

        /// <summary>
        /// String the provider needs to show, associated to the process of connection
        /// </summary>
        string ConnectString { get; }
         /// <summary>
        /// String the provider needs to show, associated to the process of disconnection
        /// </summary>
        string DisconnectString { get; }
       
        /// <summary>
        /// This function is called to perform a disconnection operation.
        /// </summary>
        bool Disconnect();


       

    }
}
