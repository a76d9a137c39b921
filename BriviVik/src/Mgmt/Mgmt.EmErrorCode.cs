using System.Windows.Forms;
using BriviVik.Mgmt;


namespace BriviVik.Mgmt
{
    //결과코드
    public enum EM_ResultCode
    {
        /// <summary>
        /// Negative values are internal states; positive values group the results by area: 1xxx
        /// login, device, time and rights, 2xxx content download, 3xxx opening a book, 4xxx My
        /// Paper, 20xxx Ax.
        /// </summary>
        RC_InitCode = -99991,   //초기상태
        RC_InitCode_Succ = -99992,   //성공 - 초기 성공 코드
        /// <summary>
        /// This has the same value as RC_CallCenter_Knock, so the two names are interchangeable in
        /// comparisons and in a switch.
        /// </summary>
        RC_InitCode_CallCenter_Knock = -99999,   //콜센터 상황 - 콜센터 상황이면 콜함

        RC_NotifyCode_ExitCode = -99801,   //종료코드

        RC_CallCenter_Knock = -99999,   //콜센터 상황 - 콜센터 상황이면 콜함

        //도서를 등록할 경우
        RC_RegBookByEPub = 1001,   //전자책에서 등록 
        RC_RegBookByUPub = 1002,   //대발등에서 등록 
        RC_RegBookByMivaLiaEPub = 1003,   //mypaper에서 전자책에서 등록 
        RC_RegBookByMivaLiaUPub = 1004,   //mypaper에서 대발등에서 등록 

        RC_RegBook_Fail = 1081,   //실패 

        /// <summary>
        /// Each area's _Succ name is an alias of RC_InitCode_Succ (-99992), so a success code does
        /// not show which operation it came from.
        /// </summary>
        RC_RegBook_Succ = RC_InitCode_Succ,   //성공

        RC_Login_Succ = RC_InitCode_Succ,   //성공
        /// <summary>
        /// This is a success code with its own value, so a check that compares only with
        /// RC_Login_Succ will treat it as a failure.
        /// </summary>
        RC_Login_Succ_ChangeUser = -101,   //성공 - page reload 해야하는 코드 

        RC_Login_NetworErr = 1101,   //network통신 에러(socket, timeout..) - 오류메시지 보여줌 
        RC_Login_NetworErr_HeaderMsg_Send = 1102,   //header send error
        RC_Login_NetworErr_HeaderMsg_Recv = 1103,   //header receive error
        RC_Login_NetworErr_Response_Recv = 1104,   //response receive error
        RC_Login_NetworErr_Response_GetData = 1105,   //response read data error

        /// <summary>
        /// This is also a success, with a positive value, so success cannot be told from failure by
        /// sign or range alone.
        /// </summary>
        RC_Login_Succ_NoDevice = 1111,   //성공 - 디바이스 정보 없음. 로그인 후에 등록화면을 보여줌
        RC_Login_Fail = 1113,   //실패 - 네이버/로맨틱/페북 로그인 실패 
        RC_Login_NO_Id = 1114,   //실패 - 아이디가 없는 경우
        RC_Login_NO_Pwd = 1115,   //실패 - 패스워드가 없는 경우

        RC_Login_Cancel = 1121,   //취소 - user가 중간에 로그인 화면을 빠져나옴. BackAction키또는 IE 뒤로가기키

        RC_Login_ErrMsg_UnknownRC = 1181,   //server로 rc를 전송했음. server에서 알지 못할 때 받은 오류. 오류메시지 보여줌 

        RC_Login_UnknownServerError = 1191,   //server의 unknown error - 오류메시지 보여줌 
        RC_Login_DRM_DecryptionError = 1192,   //DRM Info의 복호화에러
        

        //////////////////////////////////////
        //디바이스를 등록할 경우
        RC_RegDevice_Succ = RC_InitCode_Succ,   //성공
        RC_RegDevice_Over = 1201,   //실패 - DRM등록할 기기수를 넘어 섬(맥시멈 초과)
        RC_RegDevice_ReadyPeriod = 1202,   //실패 - DRM등록할수있는 이벤트 시작전인경우
        RC_RegDevice_NoUserInfo = 1203,   //실패 - UserInfo가 없는경우

        RC_RegDevice_NetworErr_Response_Recv = 1211,   //network통신 에러(socket, timeout..)
        RC_RegDevice_NetworErr_HeaderMsg_Send = 1212,   //header send error
        RC_RegDevice_NetworErr_HeaderMsg_Recv = 1213,   //header receive error
        /// <summary>
        /// The size check for this code is done when the file is saved, not when the header is
        /// read.
        /// </summary>
        RC_RegDevice_NetworErr_HeaderMsg_Recv_Size = 1214,   //response size는 파일 저장할때 확인한다.

        RC_RegDevice_ErrMsg_UnknownRC = 1281,   //알 수 없는 RC이면서 오류코드를 받았을 때 - 오류메시지 보여줌 

        RC_RegDevice_UnknownServerError = 1291,   //server의 unknown error - 오류메시지 보여줌 

        //////////////////////////////////////
        //server time을 받는 경우 
        RC_ServerTime_Succ = RC_InitCode_Succ,   //성공

        RC_ServerTime_NetworErr_Response_Recv = 1311,   //network통신 에러(socket, timeout..)
        RC_ServerTime_NetworErr_HeaderMsg_Send = 1312,   //header send error
        RC_ServerTime_NetworErr_HeaderMsg_Recv = 1313,   //header receive error
        RC_ServerTime_NetworErr_HeaderMsg_Recv_Size = 1314,   //response size는 파일 저장할때 확인한다.

        ////////////
        //Readying 
        //4. 내서재 최근리스트1(도서인증)
        /// ResultCode = Success : 화면표시(뷰어기능제공)
        /// ResultCode = NoRights : 화면 표시, 뷰어 기능 제곤 불가(도서인증불가) => 이미 도서에 readying 되었으므로 이 메세지는 출력되지 않음
        /// ResultCode = PastPeriod : 화면 표시, 뷰어 기능 제곤 불가(구매 가능 기간 만료되었음)
        /// ResultCode = UnknownErrorServer : 
        /// ResultCode = NoUserInfo : 
        RC_RO_Succ = RC_InitCode_Succ, //성공 

        RC_RO_NetworErr_Response_Recv = 1411,   //network통신 에러(socket, timeout)
        RC_RO_NetworErr_HeaderMsg_Send = 1412,   //header send error
        RC_RO_NetworErr_HeaderMsg_Recv = 1413,   //header receive error
        RC_RO_NetworErr_HeaderMsg_Recv_Size = 1414,   //response size는 파일 저장할때 확인한다.

        /// <summary>
        /// These values have no comments; the Readying notes above give how each is shown: NoRight
        /// and PastPeriod still show the book but turn off the viewer.
        /// </summary>
        RC_RO_NoRight = 1421,
        RC_RO_NoUserInfo = 1422,
        RC_RO_PastPeriod = 1423,
        RC_RO_UnknownServerError = 1491,   //server의 unknown error - 오류메시지 보여줌 
        RC_RO_ErrMsg_UnknownRC = 1492,   //알 수 없는 RC이면서 오류코드를 받았을 때 - 오류메시지 보여줌 

        //////////////////////////////////////
        //Download
        // 1. 파일이 없는 경우 file download(.epub)
        //		파일이 있는 경우 메타 데이터의 내용을 확인한다. Drm info인 경우 도서인증서버에 도서코드와 세션아이디를 전송하여 City정보를 확인한다.
        //		파일 comment에 City code를 입력한다.
        ///  ContentsDownload 2
        /// ResultCode = Success : 파일 다운로드
        /// ResultCode = DecryptionError : DRM 복호화 오류(에러메시지)
        /// ResultCode = NoRights : 화면 뷰(도서인증불가)
        /// ResultCode = PastPeriod : 화면 표시, 뷰어 기능 제곤 불가(구매 가능 기간 만료되었음)
        /// ResultCode = UnknownErrorServer : 
        /// ResultCode = NoUserInfo :
        RC_ContentsDn_Succ = RC_InitCode_Succ,   //성공 

        /// <summary>
        /// Within each area the tens digit gives the kind of result: 0x network or write, 1x–2x
        /// header, and 2xx for decryption, server or unknown-code errors.
        /// </summary>
        RC_ContentsDn_NetworErr_Response_Recv = 2101,   //network통신 에러(socket, timeout)
        RC_ContentsDn_DownloadWrite = 2102,   //http read write 에러

        RC_ContentsDn_NetworErr_HeaderMsg_Send = 2111,   //respons header send error

        RC_ContentsDn_NetworErr_HeaderMsg_Recv = 2121,   //header receive error
        RC_ContentsDn_NetworErr_HeaderMsg_Recv_File = 2122,   //file name error
        RC_ContentsDn_NetworErr_HeaderMsg_Recv_Size = 2123,   //response size는 파일 저장할때 확인한다.

        RC_ContentsDn_ErrMsg_Decryption = 2211,   //DRM Info의 복호화오류
        RC_ContentsDn_ErrMsg_NoDefineXml = 2212,   //정의되지 않은 표준xml을 받았을 때 - 오류메시지 보여줌
        RC_ContentsDn_ErrMsg_UnknownRC = 2213,   //알 수 없는 RC이면서 오류코드를 받았을 때 - 오류메시지 보여줌 

        /// <summary>
        /// The values 2221–2225 have no comments; the names are the only description.
        /// </summary>
        RC_ContentsDn_NoInMyPaper = 2221,
        RC_ContentsDn_UnkonwnDevice = 2222,
        RC_ContentsDn_UnkonwnUserInfo = 2223,
        RC_ContentsDn_ServerError = 2224,
        RC_ContentsDn_ServerError2 = 2225,

        //////////////////////////////////////
        // Open Book
        //		도서관 디렉토리 하위 경로 유효성 체크
        //		FileName에 맞는 eBookI.xml이 있는지 체크, 없으면 rebuild
        //		목차 내용 체크
        RC_OpenBook_Succ = RC_InitCode_Succ,   //성공

        //TOC관련
        RC_OpenBook_Toc_Loading = 3111,   //목차 loading중
        RC_OpenBook_Toc_NoItem = 3112,   //해당 목차정보가 없음
        RC_OpenBook_Toc_NoWell_Html = 3113,   //목차 파일이 well formed된 놈임. - 목차파일 생성 다시 함

        //DRM관련
        RC_OpenBook_Toc_Drm_Decryption = 3121,   //Drm Info 복호화 에러
        RC_OpenBook_Toc_NO_UserId = 3122,   //UserId 값이 없음. 비동기 통신 중에 UserId 값을 셋팅하지 않은 상태에서 존재하지 않는 도서를 클릭한 경우

        //도서 읽기 오류 (ResultMsg.getErrorHtmlMsg)
        OpenBookReadNoFile = 3131,
        OpenBookReadNoToc = RC_OpenBook_Toc_NoItem,
        OpenBookReadBadZipFile = 3133,
        OpenBookReadNoPermission = 3134,
        OpenBookReadTocToBadIndex = 3135,

        //////////////////////////////////////
        //My Paper
        //
        RC_MyPaper_Succ = RC_InitCode_Succ,   //성공 

        RC_MyPaper_NetworErr_Response_Recv = 4101,   //network통신 에러(socket, timeout)
        RC_MyPaper_DownloadWrite = 4102,   //http read write 에러

        RC_MyPaper_NetworErr_HeaderMsg_Send = 4111,   //respons header send error

        RC_MyPaper_NetworErr_HeaderMsg_Recv = 4121,   //header receive error
        RC_MyPaper_NetworErr_HeaderMsg_Recv_File = 4122,   //file name error
        RC_MyPaper_NetworErr_HeaderMsg_Recv_Size = 4123,   //response size는 파일 저장할때 확인한다.

        RC_MyPaper_ErrMsg_Decryption = 4211,   //DRM Info의 복호화오류
        RC_MyPaper_ErrMsg_NoDefineXml = 4212,   //정의되지 않은 표준xml을 받았을 때 - 오류메시지 보여줌
        RC_MyPaper_ErrMsg_UnknownRC = 4213,   //알 수 없는 RC이면서 오류코드를 받았을 때 - 오류메시지 보여줌 

        //////////////////////////////////////
        //Ax

        //BookInfo 다운로드 완료
        RC_AX_DownloadBookInfo = 20001,

        //BindingServer 에러
        RC_AX_Error_BindingServer = 20011,

        //Receive Message 에러 (파싱불가문자)
        RC_AX_Error_ReceiveMsg = 20012,

        //Received Message 파싱 에러
        RC_AX_Error_ReceivedMsgParsing = 20013,

        //Received Message - No info 에러
        RC_AX_Error_NoInfo = 20014,

        //Received Message 문자열 파싱 에러
        RC_AX_Error_InfoParsing = 20015,
    }
}
