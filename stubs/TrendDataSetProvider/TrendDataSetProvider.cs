// Stand-in for the visualization host's trend data-set provider (ElleLix.Visualization.GraphicLibraryPublic):
// history of the history database through 041's aaSQLDataProvider, best-fit data of local history
// files through the ITHistoryFileSvc service (035's contract, on this machine).
using System;
using System.Collections;
using System.Data;
using System.ServiceModel;
using System.Threading;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;

namespace ElleLix.Visualization.GraphicLibraryPublic
{
    public class HistorianDataSetCompletedEventArgs : EventArgs
    {
        public HistorianDataSetCompletedEventArgs(int requestId, DataSet dataSet)
        {
            RequestId = requestId;
            DataSet = dataSet;
        }

        public int RequestId { get; private set; }
        public DataSet DataSet { get; private set; }
    }

    public delegate void HistorianDataSetCompletedEventHandler(object sender, HistorianDataSetCompletedEventArgs e);

    public interface ITrendDataSetProvider
    {
        event HistorianDataSetCompletedEventHandler HistorianDataSetCompleted;

        /// <summary>Starts fetching history of tags from a history server; the result comes through HistorianDataSetCompleted
        /// (nothing comes when the server does not answer).</summary>
        void GetHistorianDataSet(int requestId, IServerInterface server, aaRetrievalOptions options, ArrayList tags, DateTime startTime, DateTime endTime);

        /// <summary>Best-fit data of a tag from the local history files in a folder; null when the service does not answer.</summary>
        aaTrendDataBestFitList GetHistorianFileForTagBestFitData(string tagName, DateTime startTime, DateTime endTime, int intervals, string folder);
    }

    public class aaTrendDataSetProvider : ITrendDataSetProvider
    {
        /// <summary>The service address: ITHISTORYFILESVC_URL, else the service's default on this machine.</summary>
        public const string DefaultServiceAddress = "http://localhost:8736/ITHistoryFileSvc";

        public event HistorianDataSetCompletedEventHandler HistorianDataSetCompleted;

        public void GetHistorianDataSet(int requestId, IServerInterface server, aaRetrievalOptions options, ArrayList tags, DateTime startTime, DateTime endTime)
        {
            if (server == null)
                return;
            aaSQLDataProvider sql = new aaSQLDataProvider();
            sql.ServerName = server.ServerName;
            sql.DBName = "Runtime";
            sql.IntegratedSecurity = server.TrustedConnection;
            sql.UserName = server.LoginID;
            sql.Password = server.Password;
            ThreadPool.QueueUserWorkItem(delegate
            {
                DataSet ds = null;
                try
                {
                    ds = sql.GetHistorian(AsProcessTags(tags), options, startTime, endTime);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("history request failed: " + ex.Message);
                }
                // only a data set completes a request: one that failed (server down) gets no answer
                // and its pens keep plotting their live values
                HistorianDataSetCompletedEventHandler handler = HistorianDataSetCompleted;
                if (handler != null && ds != null)
                    handler(this, new HistorianDataSetCompletedEventArgs(requestId, ds));
            });
        }

        /// <summary>The trend names the process values of a historian tag DAS; they are read as analog values.</summary>
        private static ArrayList AsProcessTags(ArrayList tags)
        {
            ArrayList result = new ArrayList();
            foreach (aaTag tag in tags)
                result.Add(tag.TypeAsTagType == aaTagType.DAS ? new aaTag(tag.Name, null) { TypeAsTagType = aaTagType.Analog } : tag);
            return result;
        }

        public aaTrendDataBestFitList GetHistorianFileForTagBestFitData(string tagName, DateTime startTime, DateTime endTime, int intervals, string folder)
        {
            string address = Environment.GetEnvironmentVariable("ITHISTORYFILESVC_URL");
            if (string.IsNullOrEmpty(address))
                address = DefaultServiceAddress;
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.MaxReceivedMessageSize = int.MaxValue;
            ChannelFactory<ElleLix.IInTouchHistoryDataFileReader> factory =
                new ChannelFactory<ElleLix.IInTouchHistoryDataFileReader>(binding, new EndpointAddress(address));
            try
            {
                ElleLix.IInTouchHistoryDataFileReader reader = factory.CreateChannel();
                aaTrendDataBestFitList list = reader.GetHistBestFitDataForTag(tagName, startTime, endTime, intervals, folder, null);
                ((IClientChannel)reader).Close();
                return list;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("history file service: " + ex.Message);
                factory.Abort();
                return null;
            }
        }
    }
}
