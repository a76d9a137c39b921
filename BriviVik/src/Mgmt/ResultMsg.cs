/*
 * Holds fixed Korean message strings as static fields for display. getErrorHtmlMsg turns a
 * book-opening result code into a small HTML page. The page has two empty paragraphs followed by
 * one paragraph holding the message, with <br/> separating its lines. A code without a case gives
 * the same page with an empty message paragraph.
 */
namespace BriviVik.Mgmt
{
    public class ResultMsg
    {
        public static string gMsg_Normal_001 = "같은 현상이 지속되면";
        public static string gMsg_Network_Status = "네트워크 상태를 확인해주세요";
        public static string gMsg_Admin_Knock = "관리자에게 문의하세요";
        

        public static string gMsg_ContentsDn_NoInMyPaper = "내서재에 도서가 존재하지 않습니다";
        public static string gMsg_ContentsDn_UnkonwnDevice = "등록되지 않은 장치입니다";

        public static string gMsg_User_UnkonwnInfo = "알 수 없는 사용자 정보입니다";
        public static string gMsg_User_UnkonwnInfo_Id = "사용자 아이디가 유효하지 않습니다.";
        public static string gMsg_User_UnkonwnInfo_Pwd = "사용자 비밀번호가 유효하지 않습니다.";

        
        public static string gMsg_OpenBook_Toc_NoItem = "목차가 존재하지 않습니다.";
        public static string gMsg_OpenBook_Toc_NoWell = "현 목차의 컨텐츠 내용이 유효하지 않습니다.";





        public static string getErrorHtmlMsg(EM_ResultCode emMessage)
        {
            // The third <p> opened here stays open for the message and is closed by the suffix
            // appended after the switch, so the prefix and suffix must change together.
            string retMsg = "<html><body><p></p><p></p><p>";
            switch (emMessage)
            {

                case EM_ResultCode.OpenBookReadNoFile:
                    retMsg = retMsg + "컨텐츠 열기에 실패했습니다.<br/>도서가 손상되었습니다.<br/>삭제후 다시 받아 주세요";
                    break;

                case EM_ResultCode.OpenBookReadNoToc:
                    retMsg = retMsg + "컨텐츠 열기에 실패했습니다.<br/>목차가 존재하지 않거나 또는 도서가 손상되었습니다.<br/>삭제후 다시 받아 주세요";
                    break;

                case EM_ResultCode.OpenBookReadBadZipFile:
                    retMsg = retMsg + "컨텐츠 열기에 실패했습니다.<br/>유효하지 않은 컨텐츠 구조 입니다.<br/>삭제후 다시 받아 주세요";
                    break;

                case EM_ResultCode.OpenBookReadNoPermission:
                    retMsg = retMsg + "컨텐츠 열기에 실패했습니다.<br/>현 사용자에게 권한이 없는 도서입니다.<br/>관리자에게 문의하세요.";
                    break;

                case EM_ResultCode.OpenBookReadTocToBadIndex:
                    retMsg = retMsg + "컨텐츠 열기에 실패했습니다.<br/>해당 목차의 내용이 손상되었습니다.<br/>삭제후 다시 받아 주세요";
                    break;
            }
            // This is appended for every code, so an unmatched code returns
            // "<html><body><p></p><p></p><p></p></body></html>".
            retMsg = retMsg + "</p></body></html>";

            return retMsg;
        }
    }
}
