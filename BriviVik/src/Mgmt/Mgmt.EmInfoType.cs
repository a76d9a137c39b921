namespace BriviVik.Mgmt
{
    //구매타입(null , 로컬)
    public enum EmBuyType
    {
        /// <summary>
        /// None is 0 and All is 1 by position; the explicit values below leave gaps, so a stored
        /// number may not match any member.
        /// </summary>
        None,   //준비되지 않은 도서 - 이용권한없음
        All,   //(개발용) 전체, buy1.xml_/My-paper.xml

        //Contents > Meta data > SupplyInfo (A.Buytype) - Local buy type index(현재 구매상태값)
        Local = 100, //최초 등록 이후 내용
        Device = 101, //도서가 등록된 경우

        //Contents > Meta data > SupplyInfo (A.Buytype) - Store buy type index
        Store = 200, //(&buytype=store) 플랫폼 기본 도서
        Own = 201, //(&buytype=own) 소장
        Lending = 202, //(&buytype=lending) 대여
        Flatrate = 203, //(&buytype=flatrate) 정액제
        /// <summary>
        /// Free is 211, not 204, so a range check over 200–203 does not include it.
        /// </summary>
        Free = 211, //(&buytype=free) 무료
    }

    //등록상태값 - 저자직판 200
    public enum EmRegType
    {
        /// <summary>
        /// EmRegType uses the same numbers as EmBuyType for None, All, Local and Store, but the two
        /// enums are separate types and need a cast to compare.
        /// </summary>
        None,
        All,   //My-paper.xml
        Local = 100,   //최초 등록 이후 내용
        Store = 200,   //플랫폼 기본 도서
    }

    public enum EmBookFileType
    {
        None = 0,
        TEXT = 1,
        EPUB = 2,
        IMAGE = 3,
        PDF = 4,
    };

    //작품 도서 종류 구분
    public enum EmGoodsType
    {
        All = 0,
        ONE_VOLUME = 1,
        SERIES = 2,
        SERIAL = 3,
        PACKAGE = 4,
        ONE_PLUS_ONE = 5,
    };


    public enum EmBookStatus
    {
       //Contents_Dn_1 - Downloaded book meta data sync.
       Book_Metadata = 100,   //아이디에 귀속된 도서정보,ServerMetaData
       Book_Metadata_Reg_Ready = 200,   //도서 등록 대기
       Book_Metadata_Reg_Done = 299,   //도서 등록 완료

        //Contents_Dn_1 - Downloaded book thumnail sync.
       Book_Thumb_Download_Ready = 300,   //썸네일 다운로드 대기
       Book_Thumb_Download_Error = 310,   //썸네일 다운로드 오류
       Book_Thumb_Download_Done = 399,   //썸네일 다운로드 완료

        //Contents_Dn_2 - Downloading a book file.
       Book_File_Reged = 499,   //파일 등록완료
    }

    //다운로드 상태
    public enum EmBookDownloadStatus
    {
       //다운 오류
       download_error = 10,

       //도서정보상태
       download_ready = 100,   //다운로드 준비
       /// <summary>
       /// The states go up in value as a download moves forward; download_error (10) is below all
       /// of them, so a check such as &gt;= download_ready leaves errors out.
       /// </summary>
       download_start = 300,   //다운로드 준비완료 - 이 상태까지 도서정보상세 다운로드

       //실제 파일 다운로드
       download_ing = 500,    //다운로드 진행 중
       download_done = 599,    //다운로드 완료

    }
}
