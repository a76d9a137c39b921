using System.Windows.Forms;
using System.Data.SQLite;
using System.Xml.XPath;

using BriviVik.Mgmt;

namespace BriviVik.Mgmt
{
    //앱 구분값(모드, 업체)
    public enum EM_AppType
    {
        /// <summary>
        /// Each value is a single bit, so a mode and a company can be combined with a bitwise OR,
        /// such as AppMode_PC | AppCompany_Obtelin = 260.
        /// </summary>
        AppMode_Debug = 1,
        AppMode_Release = 2,
        AppMode_PC = 4,
        AppMode_AX = 8,
        AppCompany_Obtelin = 256,
        AppCompany_Partner = 512,
        AppCompany_Partner_Pridania = 1024,
    }

    //서비스구분값
    public enum EmServiceAppType
    {
        /// <summary>
        /// The 1xx values are user builds and the 9xx values are test builds.
        /// </summary>
        ByUserAx = 101,   //사용자 Ax 연결 버전
        ByUser = 102,   //사용자 일반 버전
        ByInternalTest = 911,   //내부 테스트용 (V2)
        ByAlphaTestAx = 912,   //내부 테스트용 (V3)
        ByTest = 999,  //내부 개발용 (V3개발)
    }

    //Contents > Meta data > Supply type index
    //추가정보(ServerMetaData - SupplyType) - 도서종류 값 확인을 할 수 있다. (전체도서의 경우 bookcode = D 확인가능)
    public enum EmServiceGoodsType
    {
        All = 0,    //(beta) 전체 상품
        EBook = 1, //일반 전자책
        SERIAL = 2,   //연재물
        WEBTOON = 3,   //웹툰
    }

}
