/*
 * Gives pages one entry point to board data, backed by BoardDAO. Both classes keep only a
 * connection string and build a new BoardDAO-backed object on each call, so no state is shared
 * between calls. Reads pass straight through to the DAO. Posting first checks write permission,
 * then takes a group number, then stores the body before the list row.
 */
using System;
using System.Data;
using System.Web.UI;

namespace DallaLia
{
    #region 프리젠테이션 레이어::Source Behind Classes
    // 게시판 기본 클래스
    public class BoardCommonSource : System.Web.UI.Page
    {
        private readonly string connectionString;
        /// <summary>
        /// Leaves connectionString null. That null is then handed to every BoardFramework this page
        /// creates.
        /// </summary>
        public BoardCommonSource() { }
        public BoardCommonSource(string DBconnectionString)
        {
            connectionString = DBconnectionString;
        }

        public DataSet getBoardFieldValue(BoardVariable.BoardIdentifier bi)
        {
            // A new BoardFramework is made per call and nothing is cached. The typed BoardDataSet
            // comes back through its DataSet base type.
            BoardFramework boardFramework = new BoardFramework(connectionString);
            return boardFramework.getBoardInfomation(bi);
        }
    }
    #endregion 프리젠테이션 레이어::Source Behind Classes 


    #region 비지니스 레이어::게시판 프레임워크 클래스    
    // 게시판 프레임워크 클래스
    /**
     * BoardFramework클래스
     * 사용자 응용 프로그램(asp) 에서는 BoardFramework 라는 클래스만 접근하게 된다.
     * 클래스 내부로 보면, 게시판 작성에 필요한 질의를 처리하는 BoardDAO 클래스를 접근한다.
     */
    public class BoardFramework
    {
        private readonly string connectionString;
        public BoardFramework() { }
        public BoardFramework(string DBconnectionString)
        {
            connectionString = DBconnectionString;
        }
        // 글 리스트를 검색하는 메서드
        public BoardDataSet getBoardList(BoardVariable.BoardList variable)
        {
            BoardDAO boardDAO = new BoardDAO(connectionString);
            return boardDAO.getBoardList(variable);
        }

        // 상세내용을 검색하는 메서드
        public BoardDataSet getBoardInfomation(BoardVariable.BoardIdentifier variable)
        {
            //게시판 상세내용을 조회한다.
            BoardDAO boardDAO = new BoardDAO(connectionString);
            return boardDAO.getBoardInfomation(variable);
        }

        // 새글입력하는 메서드
        public bool insertBoard(BoardVariable.BoardInput variable)
        {
            BoardDAO boardDAO = new BoardDAO(connectionString);
            int groupID;

            // Checked first, so a post to a read-only board is refused before a group number is
            // taken or any row is written.
            if (boardDAO.hasWritePermission(variable.boardID, variable.password).Equals(false))
            {
                return false;
            }

            else
            {
                // The thread number comes from the getGroupID procedure, or is 1 when it yields
                // DBNull. A new post starts at step 1 and depth 0.
                groupID = boardDAO.getGroupID(variable.boardID);
                BoardVariable.BoardIdentifier BIvariable = new BoardVariable.BoardIdentifier();
                BIvariable.boardID = variable.boardID;
                BIvariable.groupID = groupID;
                BIvariable.groupStep = 1;
                // The body is stored under the same boardID, groupID and step 1 as the list row
                // written next. Returns true once both inserts have run without throwing; their
                // own bool results are not read.
                boardDAO.insertBoardContent(BIvariable, variable.content);
                boardDAO.insertBoardList(variable, groupID, 1, 0);
                return true;
            }

        }
        #endregion 비지니스 레이어::게시판 프레임워크 클래스 
    }    
}
