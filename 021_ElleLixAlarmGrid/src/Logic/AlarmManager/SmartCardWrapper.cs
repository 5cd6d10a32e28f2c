/*
 * Wraps one SmartCardAL.SmartCardClass instance so that each smart-card call, from reader checks
 * and certificate reads to insertion and removal monitoring, reports failure as a false return
 * instead of an exception. Every method forwards to the matching method through the SmartCard
 * property, which recreates the instance if the field is null. On success, a method returns true
 * and the out values come straight from that call. On any exception, it logs the message through
 * MessageUtil, sets the out parameters to empty strings, zero or null, and returns false.
 */
using System;
using ElleLix.AlarmGrid.UI.Shared.Util;

namespace ElleLix.AlarmGrid.Logic.AlarmManager
{
    class SmartCardWrapper
    {
        /// <summary>
        /// Created in the constructor and shared by every call; the SmartCard property replaces it
        /// only when it is null.
        /// </summary>
        SmartCardAL.SmartCardClass m_SmartClass;

        public SmartCardWrapper()
        {
           m_SmartClass = new ElleLix.SmartCardAL.SmartCardClass();
        }
        
        public SmartCardAL.SmartCardClass SmartCard
        {
            get
            {
                if (m_SmartClass != null)
                {
                    return m_SmartClass;
                }
                else
                {
                    m_SmartClass = new ElleLix.SmartCardAL.SmartCardClass();
                    return m_SmartClass;
                }
            }
        }

        /// <summary>
        /// result becomes true only after the forwarded call returns, so any exception leaves it
        /// false and gives a zero count and an empty message.
        /// </summary>
        public bool CheckConnectedSmartCardReaders(out int nReadersCount, out string strStatusMessage)
        {
            bool result = false;
            try
            {
                SmartCard.CheckConnectedSmartCardReaders(out nReadersCount, out strStatusMessage);
                result = true;
            }
            catch (Exception e)
            {
                MessageUtil.LogErrorMessage("Check for Smart Card Readers Error" + e.Message);
                nReadersCount = 0;
                strStatusMessage = String.Empty;
            }
            return result;
        }

        /// <summary>
        /// Forwards to GetCertificatesFromAllReaders. On failure, both arrays are null, so callers
        /// must check the return value before indexing them.
        /// </summary>
        public bool GetCertificateFromAllReaders(out Object[] CertificateArray, out Object[] credentialsArray, out int nReadersCount, out string strStatusMessage)
        {
            bool result = false;
            try
            {
                SmartCard.GetCertificatesFromAllReaders(out CertificateArray,out credentialsArray,out nReadersCount, out strStatusMessage);
                result = true;
            }
            catch (Exception e)
            {
                MessageUtil.LogErrorMessage("Get Certificates From All Readers Error" + e.Message);
                nReadersCount = 0;
                strStatusMessage = String.Empty;
                CertificateArray = null;
                credentialsArray = null;
            }
            return result;
        }

        /// <summary>
        /// The status message is the only out value, and it is reset to empty on failure.
        /// </summary>
        public bool InitSmartCardReader(out string strStatusMessage)
        {
            bool result = false;
            try
            {
                SmartCard.InitSmartCardReader(out strStatusMessage);
                result = true;
            }
            catch (Exception e)
            {
                MessageUtil.LogInfoMessage("Initialization of Smart Card Reader Error" + e.Message);
                strStatusMessage = String.Empty;
                
            }
            return result;
        }

        /// <summary>
        /// The certificate and timeout are only passed through; strStatusMessage is the only value
        /// returned to the caller.
        /// </summary>
        public bool MonitorSmartCardDisconnect(string strUserCertificate, uint nTimeOut, out string strStatusMessage)
        {
            bool result = false;
            try
            {
                SmartCard.MonitorSmartCardDisconnect(strUserCertificate, nTimeOut, out strStatusMessage);
                result = true;
            }
            catch (Exception e)
            {
                MessageUtil.LogInfoMessage("Initialization of Smart Card Reader Error" + e.Message);
                strUserCertificate = String.Empty;
                nTimeOut = 0;
                strStatusMessage = String.Empty;
            }
            return result;
        }

        /// <summary>
        /// Returns straight from the catch block instead of using a result flag. On failure, the
        /// certificate, credentials and message are empty and the count is zero.
        /// </summary>
        public bool MonitorSmartCardsForInsertion(uint nTimeOut, out string strCertificate,out string strCredentials, out int nCertificatesCount, out string strStatusMessage)
        {
            try
            {
                SmartCard.MonitorSmartCardsForInsertion(nTimeOut, out strCertificate, out strCredentials, out nCertificatesCount, out strStatusMessage);
            
            }
            catch (Exception e)
            {
                MessageUtil.LogErrorMessage("Monitor for Smart Cards For Insertion Error" + e.Message);
                // These are out parameters, so they must be assigned in all cases.
                strCertificate = String.Empty;
                nTimeOut = 0;
                strStatusMessage = String.Empty;
                strCredentials = String.Empty;
                nCertificatesCount = 0;
                return false;
            }

            return true;
        }

        /// <summary>
        /// bStop is passed through as an int, and the return value only reports whether that call
        /// threw.
        /// </summary>
        public bool StopMonitorSmartCardsForInsertion(int bStop)
        {

            try
            {
                SmartCard.StopMonitorSmartCardsForInsertion(bStop);
            }
            catch (Exception e)
            {
                MessageUtil.LogErrorMessage("Stop Monitor for Smart Cards For Insertion Error" + e.Message);
                bStop = 0;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Forwards the window handle and state to ChangeSmartCardEventHandlerStateForManaged.
        /// There are no out values, so a failure shows only in the false return and the log.
        /// </summary>
        public bool ChangeSmartCardEventHandelState(IntPtr hWnd, int state)
        {
            bool result = false;
            try
            {
                SmartCard.ChangeSmartCardEventHandlerStateForManaged(hWnd, state);
                result = true;
            }
            catch (Exception e)
            {
                MessageUtil.LogErrorMessage("Change Smart Card Event Handel State Error" + e.Message);
                hWnd = IntPtr.Zero;
                return false;
            }
            return result;
        }

        /// <summary>
        /// CertificateArray is null on failure, as in GetCertificateFromAllReaders.
        /// </summary>
        public bool GetAllCertificates(out Object[] CertificateArray, out string strStatusMessage)
        {
            bool result = false;

            try
            {
                SmartCard.GetAllCertificates(out CertificateArray, out strStatusMessage);
                result = true;
            }
            catch (Exception e)
            {
                MessageUtil.LogErrorMessage("Get All Certificates Error" + e.Message);
                strStatusMessage = String.Empty;
                CertificateArray = null;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// On failure, Credential and the status message are both empty strings.
        /// </summary>
        public bool GetCredentialOfUserCertificate(string Certificate, out string Credential, out string strStatusMessage)
        {
             bool result = false;

            try
            {
                SmartCard.GetCredentialOfUserCertificate(Certificate,out Credential, out strStatusMessage);
                result = true;   
            }
            catch (Exception e)
            {
                MessageUtil.LogErrorMessage("Get Credential of USer Certificate Error" + e.Message);
                strStatusMessage = String.Empty;
                Credential = String.Empty;
                Certificate = String.Empty;
                result = false;
            }
            return result;
        }
    }
}
