/*
 * Turns enum codes passed as plain ints into fixed strings. Each static method switches on the int
 * and returns a literal for the values it knows. Every method returns an empty string for any
 * value without a case. The methods share no state and can be called in any order, so the public
 * constructor is not needed to use them.
 */
namespace BriviVik.Mgmt
{
    public class EnumConverter
    {
        /// <summary>
        /// Only three sort values are named. For example (int)EmBookSort.Title gives "BookName",
        /// and every other value gives "".
        /// </summary>
        public static string getName_EmBookSort(int mType)  
        {
            // Case labels must be constants, and an enum member cast to int is a constant, so each
            // case follows the enum's own numbering.
            switch (mType)
            {
                case (int)EmBookSort.RecentDate: return "LatestPurchase";
                case (int)EmBookSort.Author: return "WriterName";
                case (int)EmBookSort.Title: return "BookName"; 
            }       
            return ""; 
        }


        public static string getName_EmBookDisplayStyle(int mType)  
        {
            switch (mType)
            {
                case (int)EmBookDisplayStyle.SinglePlusParentDisplay: return "Bundled";
                case (int)EmBookDisplayStyle.SinglePlusChildDisplay: return "Individual";
            }
            return "";
        }


        public static string getName_EmBuyType(int mType)  
        {
            switch (mType)
            {
                case (int)EmBuyType.Own: return "Purchase";
                case (int)EmBuyType.Lending: return "Rental"; 
            }
            return "";
        }

        /// <summary>
        /// Unlike the other methods, this one matches literal 1 to 4 rather than enum casts, so
        /// renumbering an enum does not affect it.
        /// </summary>
        public static string getName_EmBuyTypeOnApp(int mType)
        {   //BUY_AK = 1; //P 구매
            //BUY_RTP_AK = 2; //AP 자동.구매
            //RENT_AK = 3; //R 대여
            //RENT_RTP_TRANS_AK = 4; //AR 자동.대여
            
            switch (mType)
            {
                case 1: return "P"; 
                case 2: return "AP";
                case 3: return "R";
                case 4: return "AR"; 
            }
            return "";
        }


        public static string getName_EmGoodsType(int mType)  
        {
            switch (mType)
            {
                case (int)EmGoodsType.All: return "All";
                case (int)EmGoodsType.ONE_VOLUME: return "OneVolumn";
                case (int)EmGoodsType.SERIES: return "Series";
                case (int)EmGoodsType.SERIAL: return "Serial";
                case (int)EmGoodsType.PACKAGE: return "Package";
                case (int)EmGoodsType.ONE_PLUS_ONE: return "OnePlusOne"; 
            }
            return "";
        }



        public static string getName_EmBookFileType(int mType)
        {
            switch (mType)
            {
                // None maps to "none" rather than "", so an empty result here means no case
                // matched.
                case (int)EmBookFileType.None:  return "none";
                case (int)EmBookFileType.TEXT:   return "txt";
                case (int)EmBookFileType.EPUB:  return "epub";
                case (int)EmBookFileType.IMAGE: return "image";
                case (int)EmBookFileType.PDF:   return "pdf"; 
            }
            return "";
        }

        public EnumConverter()
        {
        }
    }

}
