/*
 * Implements the history reader contract; InstanceContextMode.Single makes WCF serve every client
 * and call from one instance, so any state it holds is shared.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using System.ServiceModel;
using ElleLix.HistClient.Common;
using ElleLix.HistClient.MDAPI;
using ElleLix.HistClient.Util;


namespace ElleLix
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public partial class aaInTouchHistoryDataFileReader : IInTouchHistoryDataFileReader
    {
        public aaInTouchHistoryDataFileReader()
        { }


    }
}
