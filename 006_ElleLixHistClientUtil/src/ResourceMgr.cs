/*
 * Loads an image embedded in the executing assembly by a short name. RetrieveResourceImage scans
 * the manifest resource names ending in .jpg, ignoring case, and splits each one at dots. It loads
 * the resource once one of those segments equals the configured name, also ignoring case. It
 * returns the decoded Image, or null when nothing matches.
 */
using System;
using System.IO;
using System.Drawing;
using System.Reflection;


namespace ElleLix.HistClient.Util
{
   public class ResourceMgr
   {

      private const string imageFileExt       = ".jpg";

      private string       m_resourceObjectName;


      public ResourceMgr( string resourceObjName )
      {
         m_resourceObjectName = resourceObjName;
      }



      public System.Drawing.Image RetrieveResourceImage()
      {
         System.Drawing.Image            img;
         System.IO.Stream                stream;
         char[]                          fileNameDelimit;
         bool                            hasMatch;
         System.Reflection.Assembly      execAssy;
         string[]                        embedRscName;
         string[]                        wkFileName;

         img             = null;
         stream          = null;
         // The delimiter array holds the single character '.'.
         fileNameDelimit = System.String.Concat ( "." ).ToCharArray();
         hasMatch        = false;

         execAssy     = Assembly.GetExecutingAssembly();                        

         embedRscName = execAssy.GetManifestResourceNames ();

         try
         {
            foreach ( string s in embedRscName )
            {
               if ( s.ToLower().EndsWith ( ResourceMgr.imageFileExt.ToLower() ) )
               {
                  wkFileName = s.Split ( fileNameDelimit );

                  foreach ( string fNameElement in wkFileName )
                  {
                     // Example: the name "Trend" matches a resource named "Root.Images.trend.jpg"
                     // through its "trend" segment; the "jpg" segment is compared as well.
                     if ( String.Compare ( fNameElement.ToLower(), 
                                           m_resourceObjectName.ToLower() ) == 0 )
                     {
                        hasMatch = true;
                        break;
                     }
                  }  //  end of foreach

                  if ( hasMatch )
                  {
                     stream = execAssy.GetManifestResourceStream ( s );
                     
                     if ( stream != null )
                     {
                        img = System.Drawing.Image.FromStream ( stream );

                        stream.Close();
                        stream = null;
                        break;
                     }
                  }
               }  //  end of "if ( s.ToLower().EndsWith..." 
            }  //  foreach ( string s in embedRscName )
         }
	     catch ( System.Exception ex )
	     {
            // Errors are rethrown with this prefix plus the caught exception's message, keeping
            // that exception's inner exception.
            throw new Exception ( "GetResouceManager: " + ex.Message, ex.InnerException );
	     }

         // Null when no .jpg resource name has a matching segment.
         return ( img );
      }

   }
}
