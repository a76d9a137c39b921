using System;

namespace BriviVik.Mgmt
{
    //번들도서호출시 구분
    public enum EmBundleBookAttr
    {
        Single = 1,  //단일 도서
        Parent = 2,   //번들도서 부모
        Child = 3,   //번들도서 자식
    }

    //하이라이트 종류
    public enum AnnotationType
    {
        /// <summary>
        /// These numbers match EM_ListsType for Bookmark, Highlight and Memo; the two enums have to
        /// change together for a cast between them to stay correct.
        /// </summary>
        None = 0
        , Bookmark = 1
        , Highlight = 2
        , Memo = 3
    }

    //=====================================
    //출력 단위(파일 별/작품 별)
    public enum EmBookDisplayType
    {
        BOOK = 1,   //파일단위로 보여줌
        GOODS = 2,   //UI로 보여줌
    }
    //=====================================

    //로그인 서비스종류
    public enum EmLoginSvcType
    {
        /// <summary>
        /// Logout is 0, so a default value of this type means no login service is selected.
        /// </summary>
        Logout = 0, 
        Evneren = 1, 
        Naver = 2, 
        Facebook = 3,
        Kakao = 4,
    }
}
