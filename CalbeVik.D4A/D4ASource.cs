using System;
using System.Collections.Generic;

namespace CalbeVik
{
    /// <summary>
    /// An interface defining what an object that can supply D4AItems must be able to do. A D4AItemSource is also
    /// the environment that rules will get their data from.
    /// </summary>
    public interface D4AItemSource
    {
        /// <summary>
        /// Retrieve the item definition file describing all possible D4AItems
        /// </summary>
        D4AItemDef ItemDef { get; }


        /// <summary>
        /// Indicate whether this source is local to the host of the application, or if a serial communication element must
        /// be used.
        /// </summary>
        bool Local { get; }

        /// <summary>
        /// A data item source may be dirty (unwritten changes).
        /// </summary>
        bool Dirty { get; set; }


        /// <summary>
        /// Put the data of the supplied D4AItem into this D4AItemSource, overwriting existing values. 
        /// This should make it Dirty.
        /// </summary>
        /// <param name="item">The item to be stored</param>
        void PutItem(D4AItem item);

        /// <summary>
        /// Put all the D4AItems in the collection supplied into this D4AItemSource
        /// </summary>
        /// <param name="items">An enumeration of items to be stored</param>
        /// <param name="callback">A reference to a method that can display the progress.</param>
        void PutItems(IEnumerable<D4AItem> items, ProgressReportCallback callback);


        /// <summary>
        /// Retrieve a specific item from this D4AItemSource
        /// </summary>
        /// <param name="name">The name of the item to be retrieved</param>
        /// <returns>The requested D4AItem</returns>
        D4AItem GetItem(String name);


        /// <summary>
        /// Retrieve a collection of D4AItems based on their names. While performing this, it should report the progress of
        /// the transaction to a supplied method in order to be able to present a progress bar.
        /// </summary>
        /// <param name="names">A series of names of D4AItems to be retrieved</param>
        /// <param name="callback">A reference to a method that can display the progress.</param>
        IEnumerable<D4AItem> GetItems(IEnumerable<String> names, ProgressReportCallback callback);

        /// <summary>
        /// Get a list of the item names known to this D4AItemSource
        /// </summary>
        /// <returns>An IEnumerable list with an entry for each D4AItem</returns>
        IEnumerable<String> GetItemNames();
    }

    /// <summary>
    /// A transport used to exchange LF-terminated lines with the controller. Reads block until a
    /// newline arrives or the transport times out.
    /// </summary>
    public interface D4ASerial
    {
        void OpenPort();
        void ClosePort();
        /// <summary>
        /// Returns the number of bytes actually written.
        /// </summary>
        UInt32 WriteToPort(byte[] yOut);
        byte[] ReadFromPort();
    }

    /// <summary>
    /// A prototype for a method that can be supplied to give any D4AItemSource object something to call when querying the user if needed.
    /// </summary>
    /// <param name="caption">A caption for the query shown to the user</param>
    /// <param name="message">A string message to display to the user</param>
    /// <param name="choices">An array of strings representing different choices for the response to block on</param>
    /// <param name="defaultChoice">The index to the string in the choices argument which is the default response</param>
    public delegate int InteractionRequestCallback(String caption, String message, String[] choices, int defaultChoice);

    /// <summary>
    /// A prototype for a method that can be supplied to display progress while collections of D4AItems are updated from or sent to the controller
    /// </summary>
    /// <param name="SoFar">Number of steps completed in a transaction</param>
    /// <param name="Total">Total number of steps expected for a completed transaction</param>
    public delegate void ProgressReportCallback(int SoFar, int Total);

    /// <summary>
    /// A simple callback to display a status message to a user
    /// </summary>
    /// <param name="message">Message to display</param>
    public delegate void StatusMessageCallback(string message);
}
