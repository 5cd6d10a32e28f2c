/*
 * Wraps a 16-bit quality code and classifies it by the bits kept when it is masked with 224: 192
 * is good, 64 uncertain, 32 initializing, 0 bad, and any other masked value unknown. The instance
 * checks delegate to the static ones on the stored short, and ArchestrAQuality converts between
 * the code and DataQuality in both directions.
 */
namespace SQLDataRuntimeServer
{
	using ArchestrA.Core;

    public class aaQuality
    {
        /// <summary>
        /// Raw code. Only the bits under mask 224 affect classification; the other bits are kept as
        /// given.
        /// </summary>
        private short quality;

        public aaQuality(short dataQuality)
        {
            quality = dataQuality;
        }

        public aaQuality(OpcQuality dataQuality)
        {
            // Takes the enum's underlying numeric value unchanged.
            quality = (short)dataQuality;
        }

        public aaQuality(DataQuality dataQuality)
        {
            // Goes through the ArchestrAQuality setter. The field starts at 0, so a value the
            // setter does not match leaves the quality Bad.
            ArchestrAQuality = dataQuality;
        }

        public bool IsUnknown()
        {
            return IsUnknown(quality);
        }

        public bool IsUncertain()
        {
            return IsUncertain(quality);
        }

        public bool IsInitializing()
        {
            return IsInitializing(quality);
        }

        public bool IsGood()
        {
            return IsGood(quality);
        }


        public bool IsBad()
        {
            return IsBad(quality);
        }

        public bool IsBadOrInitializing()
        {
            return IsBadOrInitializing(quality);
        }

        public static bool IsUnknown(short quality)
        {
            // Example: 216 & 224 gives 192, so the code is good, not unknown. Masked values 96,
            // 128, 160 and 224 reach the final true.
            if (( quality & 224 ) == 192 )
                return false;

            if (( quality & 224 ) == 64 )
                return false;

            if (( quality & 224 ) == 32 )
                return false;

            return true;
        }

        public static bool IsUncertain(short quality)
        {
            return (quality & 224) == 64;
        }

        public static bool IsInitializing(short quality)
        {
            return (quality & 224) == 32;
        }

        public static bool IsGood(short quality)
        {
            return (quality & 224) == 192;
        }

        public static bool IsBad(short quality)
        {
            return (quality & 224) == 0;
        }

        public static bool IsBadOrInitializing(short quality)
        {
            // True for masked values 0 and 32, so a good or uncertain code returns false.
            return ((quality & 224) == 0
                || (quality & 224) == 32);
        }

        public static implicit operator short (aaQuality aaQuality)
        {
            // Returns the stored code unchanged. The argument must be non-null, since its field is
            // read directly.
            return aaQuality.quality;
        }

        public static aaQuality FromDataQuality(DataQuality dataQuality)
        {
            return new aaQuality(dataQuality);
        }

        public static aaQuality FromShort(short quality)
        {
            return new aaQuality(quality);
        }

        public short Quality
        {
            get{ return quality ;}
            set { quality = value ;}
        }

        public DataQuality ArchestrAQuality
        {
           get
           {
              // Checks run good, bad, initializing, uncertain. Each matches a single masked value,
              // so their order does not change the result.
              if (IsGood( quality ) )
                 return DataQuality.Good;
              else if (IsBad( quality ))
                 return DataQuality.Bad;
              else if (IsInitializing( quality ) )
                 return DataQuality.Initializing;
              else if (IsUncertain( quality ) )
                 return DataQuality.Uncertain;
              else
                 return DataQuality.Unknown ; 
  
           }
           set
           {
              DataQuality quality = value;
              switch(quality)
              {
              case DataQuality.Unknown:
                 this.quality = 64 ; 
                 break ;
              case DataQuality.Good:
                 this.quality = 192 ; 
                 break ;
              case DataQuality.Uncertain:
                 this.quality = 64 ; 
                 break ;
              case DataQuality.Initializing:
                 this.quality = 32; 
                 break ;
              case DataQuality.Bad:
                 this.quality = 0 ; 
                 break ;
              // Unlisted values leave the current code as it was.
              default:
                 break ;
              }
           }
        }
    }
}
