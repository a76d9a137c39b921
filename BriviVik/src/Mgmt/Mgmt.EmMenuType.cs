namespace BriviVik.Mgmt
{
    //Activity type
    public enum EmActivityType
    {
        None,
        IntroAct,   //intro activity
        StoreAct,   //store activity
        BuylistAct,   //buy list activity
        ShelfAct,   //read activity
        PrefAct,   //preference activity
        EpubViewerAct,  //book viewer activity
        SerialBookViewerAct, //book viewer activity
        PublishingInfoAct, //publishing info activity
        /// <summary>
        /// ExitAppAct is set to 99 so it stays apart from the activities numbered in sequence
        /// above.
        /// </summary>
        ExitAppAct = 99,
    }

    //책장정렬옵션(Asc, Desc)
    public enum EmBookSort_OrderBy
    {
        Asc = 1,
        Desc = 2,
    }

    //책장정렬타입(이름, 경로, 날짜 등)
    public enum EmBookSort
    {
        /// <summary>
        /// 1–3 are store and browse sorts and 101–106 are shelf sorts; the 100 offset separates the
        /// two sets of options.
        /// </summary>
        RecentDate = 1,   //최근 날짜 기준: 둘러보기, 내서재
        Author = 2,   //작가 기준: 전체(주제/취향 탐색시)
        Title = 3,   //작품 이름 기준: 카테고리별, 전체(주제/취향)

        Shelf_RegDate = 101,   //도서 등록래짜 기준: 내서재
        Shelf_Author = 102,   //작가 기준: 내서재
        Shelf_Title = 103,   //작품 이름 기준: 내서재
        Shelf_RecentUsedDate = 104,   //최근 열람 날짜 기준: 내서재
        Shelf_BuyDate = 105,   //구매 날짜 기준: 내서재
        Shelf_LeftDate = 106,   //구매 유효 시간 기준: 내서재
    }

    //도서뷰타입
    public enum EmBookViewerType
    {
        None,
        //TEXT
        TEXT = 11,

        //EPUB
        EPUB = 21,
        EPUB_UnauthorizedStory = 22,

        //이미지
        Comic = 31,
        Slide = 32,

        //문서리더
        PDF = 41,
    }

    //도서 보기 Style(부모일 땐 부모만선택가능, 자식일 땐 부모와 자식 함께 나옴)
    public enum EmBookDisplayStyle
    {
        SinglePlusParentDisplay = 1,
        SinglePlusChildDisplay = 2,
    }

    //Shelf 뷰 스타일(4가지 종류)
    public enum EmShelfViewStyle
    {
        BookCover = 1,
        BookList = 2,
        ChildBookCover = 3,
        ChildBookList = 4,
    }

    //책장 종류
    public enum EmShelfType
    {
        /// <summary>
        /// Secret is 0 and User is 100, so checking for a user-created shelf by value &gt;= 100
        /// excludes Secret and Default.
        /// </summary>
        Secret = 0,
        Default = 1,
        User = 100,
    }

}
