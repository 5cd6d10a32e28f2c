/*
 * Builds a watermark image for the Query or Trend grid from a .jpg embedded in the assembly.
 * GenerateWatermarkImage accepts only those two object names and hands off to a helper. The helper
 * loads the resource through ResourceMgr and copies it into a 24-bit bitmap. DrawTextOnImage then
 * draws the caller's text on that bitmap, and DrawResultImage makes a translucent copy that
 * becomes the returned image. The bitmap, its Graphics and the image size live in fields shared by
 * these helpers, and text must be drawn before DrawResultImage, because it disposes the Graphics.
 * Each generation ends by releasing the bitmap and Graphics, and a failure is logged and yields
 * null.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using ElleLix.Diagnostics;


namespace ElleLix.HistClient.Util
{
   /// <summary>
   /// This class wraps the verbs to make watermark image
   /// for both the Query and Trend grids.         
   /// 
   /// </summary>
   public class GenWatermarkImage
   {
      /// <summary>
      /// Font family for the watermark text; every size tried in DrawTextOnImage creates a new font
      /// of this family.
      /// </summary>
      private const string  fontName             = "Arial";
      /// <summary>
      /// Object names accepted by GenerateWatermarkImage; they also pick the font-size list, text
      /// position and colors.
      /// </summary>
      private const string  QueryObjectName      = "Query";
      private const string  TrendObjectName      = "Trend";

      /// <summary>
      /// Alpha of the main text brush: 153 of 255 is 0.6, the 60% noted.
      /// </summary>
      private const int     AlphaMain            = 153; // ==> 60%
      /// <summary>
      /// Alpha of the Query shadow; DrawResultImage also uses it as both alpha and green channel of
      /// the pure green it turns transparent.
      /// </summary>
      private const int     AlphaWhiteQuery      = 255;
      private const int     AlphaWhiteTrend      = 70;  // ==> 25%

      // See the "DrawTextOnImage" method for the RGB vals

      private int           m_alphaShadow;

      /// <summary>
      /// Size of the loaded resource image; it sets the working bitmap size, the width the text
      /// must fit in and the text position.
      /// </summary>
      private int           m_baseImageWidth;
      private int           m_baseImageHeight;

      /// <summary>
      /// The text is fixed per instance; the object name is set on each GenerateWatermarkImage call
      /// and read later by DrawTextOnImage.
      /// </summary>
      private string        m_textForImage;
      private string        m_workingObjName;

      private ResourceMgr   m_resourceMgr;

      /// <summary>
      /// Working bitmap and its Graphics, created anew for each generation and released by
      /// Dispose(true) when it ends.
      /// </summary>
      private Bitmap        m_baseImageBitmap;
      private Graphics      m_graphicsObject;


    //
    //  See Comment in 'DrawTextOnImage' for how this is used
    //
      private bool          m_bDemo;


      /// <summary>
      /// resourceObjName must equal one dot-separated segment of an embedded .jpg resource name;
      /// this form uses the non-demo Trend color.
      /// </summary>
      public GenWatermarkImage( string textForImage, string resourceObjName )
      {
         m_textForImage    = textForImage;

         m_resourceMgr     = new ResourceMgr ( resourceObjName );

         m_bDemo           = false;
      }

      /// <summary>
      /// bDemo selects the alternate Trend text color in DrawTextOnImage.
      /// </summary>
      public GenWatermarkImage( string textForImage, string resourceObjName, 
                                bool bDemo )
      {
         m_textForImage    = textForImage;

         m_resourceMgr     = new ResourceMgr ( resourceObjName );

         m_bDemo           = bDemo;
      }

      /// <summary>
      /// Name to pass to GenerateWatermarkImage for the Query grid; GetTrendConstant does the same
      /// for Trend.
      /// </summary>
      public string GetQueryConstant
      {
         get { return ( QueryObjectName ); }
      }

      public string GetTrendConstant
      {
         get { return ( TrendObjectName ); }
      }

      /// <summary>
      /// Returns null for any name other than the two constants, since the switch match is exact
      /// and case-sensitive; the name is kept in a field because DrawTextOnImage reads it.
      /// </summary>
      public Image GenerateWatermarkImage( string objectName )
      {
         Image  wmarkImage;

         m_workingObjName = objectName;

         wmarkImage       = null;

         switch ( m_workingObjName )
         {
            case TrendObjectName:
            case QueryObjectName:
               wmarkImage = DoGenerateWatermarkImage(); 
               break;
         } 

         return ( wmarkImage );
      }      

      /// <summary>
      /// Releases the working bitmap and Graphics, which each generation also does itself when it
      /// finishes.
      /// </summary>
      public void Dispose ()
      {
         this.Dispose ( true );
         GC.SuppressFinalize ( this );
      }





      //
      //  HELPERS
      //

      private Image DoGenerateWatermarkImage()
      {
         Image            wkImage;

         // If no resource matches, this is null; reading Width below then throws, and the catch
         // logs it and returns null.
         wkImage          = m_resourceMgr.RetrieveResourceImage();

         try
         {
            m_baseImageWidth   = wkImage.Width;
            m_baseImageHeight  = wkImage.Height;

            //  We want to start with the base image so that one should not
            //  apply a color matrix on a white back ground ... we (i.e., you
            //  the developer) do not know the values of the background size
            m_baseImageBitmap  = new Bitmap ( m_baseImageWidth, m_baseImageHeight, 
                                              PixelFormat.Format24bppRgb );

            // Copies the source DPI so the result carries the same resolution as the resource
            // image.
            m_baseImageBitmap.SetResolution ( wkImage.HorizontalResolution, 
                                              wkImage.VerticalResolution );

            m_graphicsObject   = Graphics.FromImage ( m_baseImageBitmap ); 

            m_graphicsObject.SmoothingMode = SmoothingMode.AntiAlias;

            // Draws the whole source image pixel for pixel into the working bitmap, so the text
            // lands on the picture rather than on a blank background.
            m_graphicsObject.DrawImage ( wkImage, new Rectangle ( 0, 0, m_baseImageWidth,
                                         m_baseImageHeight ), 0, 0, m_baseImageWidth, 
                                         m_baseImageHeight, GraphicsUnit.Pixel );
         
            // Text goes first: DrawResultImage disposes this Graphics and copies the bitmap as it
            // stands at that moment.
            DrawTextOnImage ( ref m_graphicsObject );

            // Replaces wkImage with the translucent copy, which is what this method returns.
            DrawResultImage ( ref m_graphicsObject, ref wkImage );
         }
	     catch ( Exception ex )
	     {
	        // Logs the whole exception when there is no inner exception or its message is empty,
	        // otherwise only the inner exception.
	        if ( ex.InnerException == null || ex.InnerException.Message == string.Empty )
	        {
	           Logger.LogError ( "GenerateWatermarkImage: " + ex.ToString() );
            }
            else if ( ex.InnerException != null )
            {
               Logger.LogError ( "Inner Exception: " + ex.InnerException.ToString() );
            }

	        // On failure the partial image is disposed, so the caller receives null.
	        if ( wkImage != null )
	        {
	           wkImage.Dispose();
	           wkImage = null;
	        }
	     }
	     finally
	     {
            // Runs on success too, because the returned image is a separate Bitmap, so the working
            // bitmap and Graphics can be released.
            Dispose ( true );
	     }

         return ( wkImage );
      }

      private void Dispose ( bool disposeResource )
      {
         if ( disposeResource )
         {
            if ( m_baseImageBitmap != null )
            {
               m_baseImageBitmap.Dispose ();
            }

            if ( m_graphicsObject != null )
            {
               m_graphicsObject.Dispose ();
            }
         }
      }

      /// <summary>
      /// Copies the text-marked working bitmap, then redraws the working bitmap onto the copy
      /// through a color remap and an alpha-scaling matrix. The passed Graphics is disposed here,
      /// and waterMarkImageBase is set to the copy in the finally block, so the caller holds the
      /// copy afterwards.
      /// </summary>
      private void DrawResultImage ( ref Graphics   graphicsObject, ref Image  waterMarkImageBase )
      {
         Bitmap        clonedBaseImage;
         Graphics      clonedBaseImageGraphics;
         ColorMap      whiteMap;

         clonedBaseImage          = null;
         clonedBaseImageGraphics  = null;
         whiteMap                 = null;

         try
         {
            clonedBaseImage = new Bitmap ( m_baseImageBitmap );

            clonedBaseImage.SetResolution ( waterMarkImageBase.HorizontalResolution, 
                                            waterMarkImageBase.VerticalResolution );

            clonedBaseImageGraphics = Graphics.FromImage ( clonedBaseImage );

            using ( ImageAttributes imageAttributes = new ImageAttributes() )
            {
               //  This is use to turn opaque green to transparent
               whiteMap          = new ColorMap();
               // Opaque pure green (alpha 255, red 0, green 255, blue 0) is mapped to fully
               // transparent black.
               whiteMap.OldColor = Color.FromArgb ( GenWatermarkImage.AlphaWhiteQuery, 
                                                    0, 
                                                    GenWatermarkImage.AlphaWhiteQuery, 
                                                    0 );
               whiteMap.NewColor = Color.FromArgb ( 0, 0, 0, 0 );

               ColorMap[] wgImageAdjMap = new ColorMap[ 1 ] { whiteMap };

               imageAttributes.SetRemapTable ( wgImageAdjMap, ColorAdjustType.Bitmap );

               //  Translates the pixels to translucent
               float[][] wgMatrixArray = new float[][]
                                            {
                                               new float[5] { 1.0f, 0, 0, 0, 0 },
                                               new float[5] { 0, 1.0f, 0, 0, 0 },
                                               new float[5] { 0, 0, 1.0f, 0, 0 },
                                               new float[5] { 0, 0, 0, 0.3f, 0 },                                                                             
                                               new float[5] { 0, 0, 0, 0, 1.0f }
                                            };               

               // Identity except for alpha, which is multiplied by 0.3: an opaque pixel with alpha
               // 255 comes out at about 76.
               ColorMatrix clrMatrix = new ColorMatrix ( wgMatrixArray );                                             

               imageAttributes.SetColorMatrix ( clrMatrix, ColorMatrixFlag.Default, 
                                                ColorAdjustType.Bitmap ); 

               // Clears the copy first so only the adjusted drawing below remains in it.
               clonedBaseImageGraphics.Clear ( Color.Transparent );

               clonedBaseImageGraphics.DrawImage ( m_baseImageBitmap, new Rectangle ( 0, 0, m_baseImageWidth,
                                                   m_baseImageHeight ), 0, 0, m_baseImageWidth,
                                                   m_baseImageHeight, GraphicsUnit.Pixel, imageAttributes );
            }   
         }                             
         catch ( Exception ex )
         {
            throw new Exception ( "DrawResultImage: " + ex.Message, ex.InnerException );
         } 
         finally
         {
            // This Graphics belongs to the working bitmap, which is why text drawing must finish
            // before this method runs.
            if ( graphicsObject != null )
            {
               graphicsObject.Dispose();
            }

            if ( clonedBaseImageGraphics != null )
            {
               clonedBaseImageGraphics.Dispose();
            }
          
            waterMarkImageBase = clonedBaseImage;
         }
      }

      /// <summary>
      /// Picks the largest size from the object's list whose measured text width is below the image
      /// width, then draws the text centered on the image's horizontal middle at a per-object
      /// height and color. Query text is black at the top with a white offset shadow; Trend text
      /// sits near mid-height in one of two colors chosen by the demo flag, with no shadow.
      /// </summary>
      private void DrawTextOnImage ( ref Graphics  graphicsObject )
      {
         int[] formatFontSizeTrendAlt = new int[]
		 {
		 	     28, 26,
		 	     22, 20, 18, 16, 14, 12, 10, 8, 6, 4
	     };

		 int[] formatFontSizeQuery = new int[]
		 {
		         16, 14, 12, 10, 8, 6, 4
		 };

         int[]             fontFormat;

         Font              grBaseFont = null;

         SolidBrush        grBrush   = null;
         SolidBrush        grBrushShadow = null;

         PointF            textPointShadow = PointF.Empty;
         PointF            textPoint = PointF.Empty;
         SizeF             textSize = new SizeF();

         float             xPos;
         float             yPos;

         bool              bDrawShadow = false;

         int               redClr     = 0;
         int               greenClr   = 0;
         int               blueClr    = 0;

         int               s_iterIndex;


         try
         {
            switch ( m_workingObjName )
            {
               case GenWatermarkImage.TrendObjectName:
                  fontFormat = formatFontSizeTrendAlt;
                  break;

               case GenWatermarkImage.QueryObjectName:
                  fontFormat = formatFontSizeQuery;
                  break;

               default:
                  fontFormat = formatFontSizeTrendAlt;
                  break;
            }
            

            // Sizes are in descending order, so the first that fits is the largest; if none fits,
            // the smallest (4) is left assigned. Example: text 220 wide at size 16 on a 200-wide
            // image fails, 190 wide at size 14 fits, so 14 is used.
            for ( s_iterIndex = 0; s_iterIndex < fontFormat.Length; s_iterIndex++ )
            {
               grBaseFont = new Font ( GenWatermarkImage.fontName,
                                       ( float ) fontFormat[s_iterIndex],
                                       FontStyle.Regular );

               textSize = graphicsObject.MeasureString ( m_textForImage, grBaseFont );
               
               // Both widths are cut to whole numbers before comparing, so a width of 199.7 counts
               // as 199.
               if ( ( ushort ) textSize.Width < ( ushort ) m_baseImageWidth )
               {
                  break;
               }
            }

            // Placeholder; only Query and Trend set a real position, and only those names reach
            // here through GenerateWatermarkImage.
            yPos = System.Single.MinValue;

            switch ( m_workingObjName )
            {
               //  This is to emulate that we want the string to fit in nice and 
               //  handsome way.
               case GenWatermarkImage.QueryObjectName:
                  // Two pixels above the top edge, in black, with the shadow enabled.
                  yPos = -2.0f;
                  redClr = 0;
                  greenClr = 0;
                  blueClr = 0;
                  m_alphaShadow = AlphaWhiteQuery;
                  bDrawShadow = true;
                  break;

               case GenWatermarkImage.TrendObjectName:
                  // Computed in whole numbers: for height 100, the margin is 17 and yPos is (100 -
                  // 17) / 2 = 41.
                  int marginvalue = ( int )(m_baseImageHeight * 0.17);
                  yPos = ( m_baseImageHeight - marginvalue ) / 2;
                  // [1 of 2]
                  // The demo watermark has a different color scheme.
                  if ( !m_bDemo )
                  {    
                     redClr = 179; 
                     greenClr = 248;
                     blueClr = 129;
                  }
                  // [2 of 2] *** For the demo
                  else
                  {
                     redClr = 255; 
                     greenClr = 205;
                     blueClr = 218;
                  }
                  m_alphaShadow = AlphaWhiteTrend;
                  break;
            }

            // Integer middle of the width; with center alignment, the text is centered on this x.
            xPos = m_baseImageWidth / 2;

            using ( StringFormat drawFormat = new StringFormat() )
            {
               drawFormat.Alignment      = StringAlignment.Center;

             //
             //  Color.FromArgb( Int32 alpha, Int32 red, Int32 green, Int32 blue )
             //
               grBrush      = new SolidBrush ( Color.FromArgb ( GenWatermarkImage.AlphaMain, 
                                                                redClr, greenClr, blueClr ) );
               textPoint    = new PointF ( xPos, yPos );

               // Main text is drawn with alpha 153 in the chosen color.
               graphicsObject.DrawString ( m_textForImage, grBaseFont, grBrush, textPoint, drawFormat );

               if ( bDrawShadow )
               {
                  grBrushShadow = new SolidBrush ( Color.FromArgb ( m_alphaShadow, 
                                                                    255, 255, 255 ) );
                  // The shadow is drawn after the main text, in white, 2 pixels right and 2 pixels
                  // down.
                  textPointShadow = new PointF ( xPos + 2.0f, yPos + 2.0f );

                  graphicsObject.DrawString ( m_textForImage, grBaseFont, grBrushShadow, 
                                              textPointShadow, drawFormat );
               }
            }
         }
         catch ( Exception ex )
         {
            throw new Exception ( "DrawTextOnImage: " + ex.Message, ex.InnerException );
         }
         finally
         {
            if ( grBrushShadow != null )
            {
               grBrushShadow.Dispose ();
            }

            if ( grBrush != null )
            {
               grBrush.Dispose ();
            }
         }
      }

   }
}
