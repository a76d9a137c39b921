namespace BriviVik.Mgmt
{
    /// <summary>
    /// Each lookup returns "" for a code it does not list rather than throwing. Callers must treat
    /// "" as no match.
    /// </summary>
    public class EnumConverter
    {
        /// <summary>
        /// Case labels must be constants, so the EmBookSort members used here have to stay const
        /// ints.
        /// </summary>
        public static string getName_EmBookSort(int mType)  
        {
            switch (mType)
            {
                case EmBookSort.LatestPurchase: return "LatestPurchase";
                case EmBookSort.WriterName: return "WriterName";
                case EmBookSort.BookName: return "BookName"; 
            }       
            return ""; 
        }


        public static string getName_EmBookDisplayStyle(int mType)  
        {
            switch (mType)
            {
                case EmBookDisplayStyle.Bundled: return "Bundled";
                case EmBookDisplayStyle.Individual: return "Individual";
            }
            return "";
        }


        public static string getName_EmBuyType(int mType)  
        {
            switch (mType)
            {
                case EmBuyType.Purchase: return "Purchase";
                case EmBuyType.Rental: return "Rental"; 
            }
            return "";
        }

        /// <summary>
        /// Maps codes 1 to 4 to the short purchase and rental codes listed in the comment below.
        /// Any other code gives "".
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
                case EmGoodsType.All: return "All";
                case EmGoodsType.OneVolumn: return "OneVolumn";
                case EmGoodsType.Series: return "Series";
                case EmGoodsType.Serial: return "Serial";
                case EmGoodsType.Package: return "Package";
                case EmGoodsType.OnePlusOne: return "OnePlusOne"; 
            }
            return "";
        }



        public static string getName_EmBookFileType(int mType)
        {
            switch (mType)
            {
                case EmBookFileType.none:  return "none";
                case EmBookFileType.txt:   return "txt";
                case EmBookFileType.epub:  return "epub";
                case EmBookFileType.image: return "image";
                case EmBookFileType.pdf:   return "pdf"; 
            }
            return "";
        }

        /// <summary>
        /// All members are static, so an instance is never needed to call them.
        /// </summary>
        public EnumConverter()
        {
        }
    }

}
