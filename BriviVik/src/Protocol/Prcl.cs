/*
 * Base for protocol classes that map a numeric result code to success or to a user-facing message.
 * Code 0 returns true and adds nothing; every other code appends a message to sbMsg and returns
 * false.
 */
using System.Text;

namespace BriviVik.Protocol
{
    public class Prcl
    {

        /// <summary>
        /// Codes 100, 200, 300, 301, 302, 400 and 500 share one message. Any code not listed, for
        /// example 7, falls to the default, which appends a different text. LoginPrcl's parser only
        /// produces 0, 11 or 100.
        /// </summary>
        protected bool parseResultCode(StringBuilder sbMsg, int resultCode)
        {
            switch (resultCode)
            {

                case 0: /*정상*/

                    return true;

                case 11: /*실패*/

                    sbMsg.Append("실패했습니다.");

                    return false;

                case 92: /*취소*/

                    sbMsg.Append("취소했습니다.");

                    return false;

                case 100:

                    sbMsg.Append("관리자에게 문의 바랍니다.");

                    return false;

                case 200:

                    sbMsg.Append("관리자에게 문의 바랍니다.");

                    return false;

                case 300:

                    sbMsg.Append("관리자에게 문의 바랍니다.");

                    return false;

                case 301:

                    sbMsg.Append("관리자에게 문의 바랍니다.");

                    return false;

                case 302:

                    sbMsg.Append("관리자에게 문의 바랍니다.");

                    return false;

                case 400:

                    sbMsg.Append("관리자에게 문의 바랍니다.");

                    return false;

                case 500:

                    sbMsg.Append("관리자에게 문의 바랍니다.");

                    return false;

                default:

                    sbMsg.Append("관리자에게 연락하세요.");

                    return false;
            }
        }



    }
}
