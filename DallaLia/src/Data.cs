/*
 * Wraps the board database's stored procedures in methods, one procedure per method. Readers build
 * a command with typed, sized parameters and fill a BoardDataSet through a SqlDataAdapter. Writers
 * and counters open the connection, run a scalar or non-query call and close it in finally. One
 * post is addressed by boardID, groupID and groupStep, carried in the BoardVariable structs. Post
 * passwords are stored as PBKDF2 "salt:hash" strings, and the permission checks compare input
 * against that value and the board's admin password. Every caught exception is rethrown to the
 * caller.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;

namespace DallaLia
{
    /// <summary>
    /// Holds only the connection string. Each method creates its own SqlConnection, so one instance
    /// can serve many calls without sharing any open connection between them.
    /// </summary>
    public class BoardDAO
    {
        private readonly string DBconnectionString;

        /// <summary>
        /// Leaves DBconnectionString null, so any query through such an instance has no server to
        /// reach.
        /// </summary>
        public BoardDAO()
        {
        }
        public BoardDAO(string connectionString)
        {
            DBconnectionString = connectionString;
        }

        internal BoardDataSet getBoardInfomation(BoardVariable.BoardIdentifier variable)
        {
            // No Open or Close is needed here, because the adapter's Fill opens a closed
            // connection itself and closes it afterwards. The scalar and non-query methods below
            // handle this themselves.
            SqlConnection myConnection = new SqlConnection(DBconnectionString);
            SqlCommand myCommand = new SqlCommand("getBoardInfomation", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;

            SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);

            // The three values locate one post: the board, its thread number and the step within
            // the thread.
            myCommand.Parameters.Add("@BoardID", SqlDbType.VarChar, 12).Value = variable.boardID;
            myCommand.Parameters.Add("@GroupID", SqlDbType.Int, 4).Value = variable.groupID;
            myCommand.Parameters.Add("@GroupStep", SqlDbType.Int, 4).Value = variable.groupStep;
            BoardDataSet ds = new BoardDataSet();
            try
            {
                // The table name matches the one hasEditPermission reads back as
                // ds2.getBoardInfomation, taking its first row.
                myAdapter.Fill(ds, "getBoardInfomation");
                return ds;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        // 게시판 정보를 검색하는 메서드
        public BoardDataSet getBoardMaster(string boardID)
        {
            // Same fill pattern as getBoardInfomation, with the board identifier as the only
            // parameter.
            SqlConnection myConnection = new SqlConnection(DBconnectionString);
            SqlCommand myCommand = new SqlCommand("getBoardMaster", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.Parameters.Add("@BoardID", SqlDbType.VarChar, 12).Value = boardID;

            SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);

            BoardDataSet ds = new BoardDataSet(); 
            try
            {
                // Fills the table that hasEditPermission and hasWritePermission read as
                // ds.BoardMaster; both use its first row for AdminPW and ReadOnly.
                myAdapter.Fill(ds, "BoardMaster");
                return ds;
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        internal BoardDataSet getBoardList(BoardVariable.BoardList variable)
        {
            // Pages count from 1. For currentPage 3 and pageSize 10, rowStart is 20 and rowEnd is
            // 30. A currentPage of 0 makes rowStart negative, which Fill rejects with an
            // exception.
            int rowStart = (variable.currentPage - 1) * variable.pageSize;
            int rowEnd = variable.currentPage * variable.pageSize;

            SqlConnection myConnection = new SqlConnection(DBconnectionString);
            SqlCommand myCommand = new SqlCommand("getBoardList", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;

            myCommand.Parameters.Add("@BoardID", SqlDbType.VarChar, 12).Value = variable.boardID;
            myCommand.Parameters.Add("@SearchOption", SqlDbType.VarChar, 10).Value = variable.searchOption;
            myCommand.Parameters.Add("@SearchKey", SqlDbType.VarChar, 30).Value = variable.searchKey;
            // rowEnd is passed as text, "30" in the example above, not as an int parameter.
            myCommand.Parameters.Add("@TopCount", SqlDbType.VarChar, 12).Value = rowEnd.ToString();

            SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);

            BoardDataSet ds = new BoardDataSet();
            try
            {
                // Skips the first rowStart rows of the result and keeps at most pageSize of them.
                // In the example, result rows 21 to 30 form the page, and a last page that is only
                // partly full simply holds fewer rows.
                myAdapter.Fill(ds, rowStart, variable.pageSize, "BoardList");
                return ds;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        // 검색조건에 적합한 레코드의 건수를 구한다.
        public int getTotaRecodeCount(BoardVariable.BoardTotalCount variable)
        {

            SqlConnection myConnection = new SqlConnection(DBconnectionString);
            // Takes the same board and search parameters as getBoardList but no paging values, and
            // returns a single number.
            SqlCommand myCommand = new SqlCommand("getTotalRecodeCount", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;

            myCommand.Parameters.Add("@BoardID", SqlDbType.VarChar, 12).Value = variable.boardID;
            myCommand.Parameters.Add("@SearchOption", SqlDbType.VarChar, 10).Value = variable.searchOption;
            myCommand.Parameters.Add("@SearchKey", SqlDbType.VarChar, 30).Value = variable.searchKey;

            try
            {
                myConnection.Open();
                // The cast requires the procedure to return an int. A DBNull or any other type
                // raises InvalidCastException, which the catch rethrows.
                int totalRecodeCount = (int)myCommand.ExecuteScalar();
                return totalRecodeCount;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                myConnection.Close();
            }
        }

        // GroupID를 결정하는 메서드
        internal int getGroupID(string boardID)
        {
            SqlConnection myConnection = new SqlConnection(DBconnectionString);
            SqlCommand myCommand = new SqlCommand("getGroupID", myConnection) ;
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.Parameters.Add("@BoardID", SqlDbType.VarChar, 12).Value = boardID;

            try
            {
                myConnection.Open();

                int groupID;
                // ExecuteScalar runs here to test the type name for DBNull, and runs again on the
                // next branch to read the value. Only a DBNull result falls back to 1.
                if (myCommand.ExecuteScalar().GetType().ToString().Equals("System.DBNull"))
                {
                    groupID = 1;
                }
                else
                {
                    groupID = (int)myCommand.ExecuteScalar();
                }
                return groupID;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                myConnection.Close();
            }
        }

        // GroupStep 을 결정하는 메서드
        public int getGroupStep(BoardVariable.BoardPosition variable)
        {

            SqlConnection myConnection = new SqlConnection(DBconnectionString);
            SqlCommand myCommand = new SqlCommand("getGroupStep", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.Parameters.Add("@BoardID", SqlDbType.VarChar, 12).Value = variable.boardID;
            myCommand.Parameters.Add("@GroupID", SqlDbType.Int, 4).Value = variable.groupID;
            myCommand.Parameters.Add("@GroupStep", SqlDbType.Int, 4).Value  =variable.groupStep;
            myCommand.Parameters.Add("@GroupDepth", SqlDbType.Int, 4).Value = variable.groupDepth;

            try
            {
                myConnection.Open();

                // Returns whatever step the procedure computes from boardID, groupID, groupStep
                // and groupDepth; a result that is not an int fails the cast.
                int newGroupStep = (int)myCommand.ExecuteScalar();
                return newGroupStep;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                myConnection.Close();
            }
        }


        /// <summary>
        /// Grants edit rights in either of two cases: the password equals the board's stored admin
        /// password as plain text, or hashing it with the salt from the post's stored "salt:hash"
        /// reproduces that string exactly. BIvariable picks the post and boardID picks the board;
        /// the two are passed separately.
        /// </summary>
        public bool hasEditPermission(BoardVariable.BoardIdentifier BIvariable, string boardID, string password)
        {
            try
            {
                BoardDataSet ds = getBoardMaster(boardID);
                string adminPassword = ds.BoardMaster[0].AdminPW.ToString();

                BoardDataSet ds2 = getBoardInfomation(BIvariable);
                string userPassword = ds2.getBoardInfomation[0].Password.ToString();

                // For example, a stored "S:H" is split at ':', and S is base64-decoded back to the
                // 16-byte salt. The correct password then yields "S:H" again, while any other
                // password changes the part after the colon.
                if (password.Equals(adminPassword) || hashPassword(password, userPassword).Equals(userPassword))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        // 글 비밀번호를 PBKDF2로 해시하여 "솔트:해시" 로 만든다. 저장된 값(saved)이 있으면 그 솔트를, 없으면 새 솔트를 쓴다.
        private static string hashPassword(string password, string saved)
        {
            // Sixteen bytes of salt, drawn at random when saved is null (inserts and updates).
            // Otherwise the salt comes from the stored value, so the same password gives the same
            // string. A null password makes the key derivation throw ArgumentNullException.
            byte[] salt = new byte[16];
            if (saved == null)
            {
                using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                {
                    random.GetBytes(salt);
                }
            }
            else
            {
                // Only the text before the first ':' is used. It must be valid base64, or
                // FromBase64String throws FormatException.
                salt = Convert.FromBase64String(saved.Split(':')[0]);
            }
            // PBKDF2 with HMAC-SHA256 at 100,000 iterations, asked below for 32 bytes of output.
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, salt, 100000, HashAlgorithmName.SHA256))
            {
                // The result is 24 base64 characters of salt, a colon and 44 characters of hash,
                // 69 in all. That fits the 100-character @Password parameter and can be split at
                // ':' again by the branch above.
                return Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(pbkdf2.GetBytes(32));
            }
        }

        // 글 작성 권한, 비밀번호를 이용하여 작성권한을 체크
        internal bool hasWritePermission(string boardID, string password)
        {
            try
            {
                BoardDataSet ds = getBoardMaster(boardID);
                string adminPassword = ds.BoardMaster[0].AdminPW.ToString();
                string ReadOnly = ds.BoardMaster[0].ReadOnly.ToString();

                // Only a ReadOnly value of exactly "T" restricts posting, and then only the plain
                // admin password passes. Any other ReadOnly value lets every caller write,
                // whatever password is given.
                if (ReadOnly.Equals("T") && !adminPassword.Equals(password))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        // 조회수 수정하기
        public bool incrementReadCount(BoardVariable.BoardIdentifier variable)
        {

            // Same open, execute and close pattern as the scalar methods; the result depends only
            // on the affected-row count.
            SqlConnection myConnection = new SqlConnection(DBconnectionString);
            SqlCommand myCommand = new SqlCommand("incrementReadCount", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.Parameters.Add("@BoardID", SqlDbType.VarChar, 12).Value = variable.boardID;
            myCommand.Parameters.Add("@GroupID", SqlDbType.Int, 4).Value = variable.groupID;
            myCommand.Parameters.Add("@GroupStep", SqlDbType.Int, 4).Value = variable.groupStep;

            try
            {
                myConnection.Open();
                // True means at least one row was reported as changed. If the procedure turns off
                // row counts, ExecuteNonQuery returns -1 and this reports false even when the
                // update ran.
                int recordAffected = myCommand.ExecuteNonQuery();
                if (recordAffected > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                myConnection.Close();
            }
        }


        // 다운로드 횟수 수정하기
        public bool incrementDownloadCount(BoardVariable.BoardIdentifier variable)
        {

            SqlConnection myConnection = new SqlConnection(DBconnectionString);
            SqlCommand myCommand = new SqlCommand("incrementDownloadCount", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.Parameters.Add("@BoardID", SqlDbType.VarChar, 12).Value = variable.boardID;
            myCommand.Parameters.Add("@GroupID", SqlDbType.Int, 4).Value = variable.groupID;
            myCommand.Parameters.Add("@GroupStep", SqlDbType.Int, 4).Value = variable.groupStep;

            try
            {
                myConnection.Open();
                // Same rule as incrementReadCount: true only for a positive affected-row count.
                int recordAffected = myCommand.ExecuteNonQuery();
                if (recordAffected > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                myConnection.Close();
            }
        }

        # region 데이터 입력/갱신/삭제용 메서드
        /// <summary>
        /// Writes the list row for a post at the given position. The caller supplies groupStep and
        /// groupDepth; insertBoard passes 1 and 0 for a new thread.
        /// </summary>
        internal bool insertBoardList(BoardVariable.BoardInput variable, int groupID, int groupStep, int groupDepth)
        {

            SqlConnection myConnection = new SqlConnection(DBconnectionString);
            SqlCommand myCommand = new SqlCommand("insertBoardList", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;

            myCommand.Parameters.Add("@BoardID", SqlDbType.VarChar, 12).Value = variable.boardID;
            myCommand.Parameters.Add("@GroupID", SqlDbType.Int, 4).Value = groupID;
            myCommand.Parameters.Add("@GroupStep", SqlDbType.Int, 4).Value = groupStep;
            myCommand.Parameters.Add("@GroupDepth", SqlDbType.Int, 4).Value = groupDepth;
            myCommand.Parameters.Add("@Subject", SqlDbType.VarChar, 120).Value = variable.subject;
            myCommand.Parameters.Add("@Writer", SqlDbType.VarChar, 12).Value = variable.writer;
            myCommand.Parameters.Add("@Email", SqlDbType.VarChar, 50).Value = variable.email;
            myCommand.Parameters.Add("@FileName", SqlDbType.VarChar, 12).Value = variable.fileName;
            myCommand.Parameters.Add("@FileSize", SqlDbType.VarChar, 12).Value = variable.fileSize;
            // Only the salted hash is sent, never the plain password. A fresh salt is generated
            // here, and hasEditPermission later recovers it from the stored string.
            myCommand.Parameters.Add("@Password", SqlDbType.VarChar, 100).Value = hashPassword(variable.password, null);

            try
            {
                myConnection.Open();
                int recordAffected = myCommand.ExecuteNonQuery();
                if (recordAffected > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                myConnection.Close();
            }
        }

        /// <summary>
        /// BIvariable locates the row and variable supplies the new values, since BoardListInput
        /// has no board or position fields of its own.
        /// </summary>
        public bool updateBoardList(BoardVariable.BoardListInput variable, BoardVariable.BoardIdentifier BIvariable)
        {

            SqlConnection myConnection = new SqlConnection(DBconnectionString);
            SqlCommand myCommand = new SqlCommand("updateBoardList", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;

            myCommand.Parameters.Add("@BoardID", SqlDbType.VarChar, 12).Value = BIvariable.boardID;
            myCommand.Parameters.Add("@GroupID", SqlDbType.Int).Value = BIvariable.groupID;
            myCommand.Parameters.Add("@GroupStep", SqlDbType.Int).Value = BIvariable.groupStep;
            myCommand.Parameters.Add("@Subject", SqlDbType.VarChar, 120).Value = variable.subject;
            myCommand.Parameters.Add("@Writer", SqlDbType.VarChar, 12).Value = variable.writer;
            myCommand.Parameters.Add("@Email", SqlDbType.VarChar, 50).Value = variable.email;
            myCommand.Parameters.Add("@FileName", SqlDbType.VarChar, 12).Value = variable.fileName;
            myCommand.Parameters.Add("@FileSize", SqlDbType.VarChar, 12).Value = variable.fileSize;
            // The new random salt replaces the stored one. From then on, edit checks verify
            // against this password and salt, even when the password text has not changed.
            myCommand.Parameters.Add("@Password", SqlDbType.VarChar, 100).Value = hashPassword(variable.password, null);

            try
            {
                myConnection.Open();
                int recordAffected = myCommand.ExecuteNonQuery();
                if (recordAffected > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                myConnection.Close();
            }
        }

        public bool deleteBoardList(BoardVariable.BoardIdentifier variable)
        {

            // Deletes by the three-part key only. The matching body is removed by
            // deleteBoardContent, which this method does not call.
            SqlConnection myConnection = new SqlConnection(DBconnectionString);
            SqlCommand myCommand = new SqlCommand("deleteBoardList", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;

            myCommand.Parameters.Add("@BoardID", SqlDbType.VarChar, 12).Value = variable.boardID;
            myCommand.Parameters.Add("@GroupID", SqlDbType.Int).Value = variable.groupID;
            myCommand.Parameters.Add("@GroupStep", SqlDbType.Int).Value = variable.groupStep;

            try
            {
                myConnection.Open();
                int recordAffected = myCommand.ExecuteNonQuery();
                if (recordAffected > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                myConnection.Close();
            }
        }

        internal bool insertBoardContent(BoardVariable.BoardIdentifier BIvariable, string content)
        {

            SqlConnection myConnection = new SqlConnection(DBconnectionString);
            SqlCommand myCommand = new SqlCommand("insertBoardContent", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;

            myCommand.Parameters.Add("@BoardID", SqlDbType.VarChar, 12).Value = BIvariable.boardID;
            myCommand.Parameters.Add("@GroupID", SqlDbType.Int).Value = BIvariable.groupID;
            myCommand.Parameters.Add("@GroupStep", SqlDbType.Int).Value = BIvariable.groupStep;
            myCommand.Parameters.Add("@Content", SqlDbType.Text).Value = content;

            try
            {
                myConnection.Open();
                int recordAffected = myCommand.ExecuteNonQuery();
                if (recordAffected > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                myConnection.Close();
            }
        }


        /// <summary>
        /// Replaces the body found by BIvariable with variable.content; the position is not part of
        /// BoardContentInput.
        /// </summary>
        public bool updateBoardContent(BoardVariable.BoardContentInput variable, BoardVariable.BoardIdentifier BIvariable)
        {

            SqlConnection myConnection = new SqlConnection(DBconnectionString);
            SqlCommand myCommand = new SqlCommand("updateBoardContent", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;

            myCommand.Parameters.Add("@BoardID", SqlDbType.VarChar, 12).Value = BIvariable.boardID;
            myCommand.Parameters.Add("@GroupID", SqlDbType.Int).Value = BIvariable.groupID;
            myCommand.Parameters.Add("@GroupStep", SqlDbType.Int).Value = BIvariable.groupStep;
            myCommand.Parameters.Add("@Content", SqlDbType.Text).Value = variable.content;

            try
            {
                myConnection.Open();
                int recordAffected = myCommand.ExecuteNonQuery();
                if (recordAffected > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                myConnection.Close();
            }
        }


        /// <summary>
        /// Counterpart of deleteBoardList for the body, taking the same key. It reports false when
        /// no row matched.
        /// </summary>
        public bool deleteBoardContent(BoardVariable.BoardIdentifier variable)
        {

            SqlConnection myConnection = new SqlConnection(DBconnectionString);
            SqlCommand myCommand = new SqlCommand("deleteBoardContent", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;

            myCommand.Parameters.Add("@BoardID", SqlDbType.VarChar, 12).Value = variable.boardID;
            myCommand.Parameters.Add("@GroupID", SqlDbType.Int).Value = variable.groupID;
            myCommand.Parameters.Add("@GroupStep", SqlDbType.Int).Value = variable.groupStep;

            try
            {
                myConnection.Open();
                int recordAffected = myCommand.ExecuteNonQuery();
                if (recordAffected > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                myConnection.Close();
            }
        }

        /// <summary>
        /// Runs the procedure for the position given by boardID, groupID and groupStep, and reports
        /// whether any row changed. incrementGroupStepBoardContent below takes the same key;
        /// neither method calls the other.
        /// </summary>
        public bool incrementGroupStepBoardList(BoardVariable.BoardIdentifier variable)
        {

            SqlConnection myConnection = new SqlConnection(DBconnectionString);
            SqlCommand myCommand = new SqlCommand("incrementGroupStepBoardList", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;

            myCommand.Parameters.Add("@BoardID", SqlDbType.VarChar, 12).Value = variable.boardID;
            myCommand.Parameters.Add("@GroupID", SqlDbType.Int).Value = variable.groupID;
            myCommand.Parameters.Add("@GroupStep", SqlDbType.Int).Value = variable.groupStep;

            try
            {
                myConnection.Open();
                int recordAffected = myCommand.ExecuteNonQuery();
                if (recordAffected > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                myConnection.Close();
            }
        }


        /// <summary>
        /// Same key and same result rule as incrementGroupStepBoardList, run against the
        /// incrementGroupStepBoardContent procedure.
        /// </summary>
        public bool incrementGroupStepBoardContent(BoardVariable.BoardIdentifier variable)
        {

            SqlConnection myConnection = new SqlConnection(DBconnectionString);
            SqlCommand myCommand = new SqlCommand("incrementGroupStepBoardContent", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;

            myCommand.Parameters.Add("@BoardID", SqlDbType.VarChar, 12).Value = variable.boardID;
            myCommand.Parameters.Add("@GroupID", SqlDbType.Int).Value = variable.groupID;
            myCommand.Parameters.Add("@GroupStep", SqlDbType.Int).Value = variable.groupStep;

            try
            {
                myConnection.Open();
                int recordAffected = myCommand.ExecuteNonQuery();
                if (recordAffected > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                myConnection.Close();
            }
        }
        #endregion 데이터 입력/갱신/삭제용 메서드
    }

    #region BO Variable 정의
    /// <summary>
    /// Groups the parameter structs passed between pages, BoardFramework and BoardDAO. Because they
    /// are structs, each assignment or call receives its own copy.
    /// </summary>
    public class BoardVariable
    {
        public BoardVariable()
        {
        }

        #region Variable structure
        /// <summary>
        /// Holds only the new body text for updateBoardContent; the position travels in a separate
        /// BoardIdentifier.
        /// </summary>
        public struct BoardContentInput
        {
            public string content;

        }

        /// <summary>
        /// The key of one post: board, thread number and step within the thread. The row-level
        /// procedures in BoardDAO take all three values.
        /// </summary>
        public struct BoardIdentifier
        {
            public string boardID;
            public int groupID;
            public int groupStep;

        }

        /// <summary>
        /// Everything needed for a new post. In insertBoard, content goes to insertBoardContent and
        /// the remaining fields go to insertBoardList, with password hashed there.
        /// </summary>
        public struct BoardInput
        {
            public string boardID;
            public string subject;
            public string writer;
            public string email;
            public string fileName;
            public string fileSize;
            public string password;
            public string content;
        }

        /// <summary>
        /// Search and paging input for getBoardList. currentPage counts from 1, and pageSize sets
        /// both the row offset and the number of rows kept.
        /// </summary>
        public struct BoardList
        {
            public string boardID;
            public string searchOption;
            public string searchKey;
            public int currentPage;
            public int pageSize;
        }

        /// <summary>
        /// The editable list-row fields for updateBoardList, where password is hashed again with a
        /// new salt.
        /// </summary>
        public struct BoardListInput
        {
            public string subject;
            public string writer;
            public string email;
            public string fileName;
            public string fileSize;
            public string password;
        }

        /// <summary>
        /// A BoardIdentifier plus groupDepth, passed whole to getGroupStep.
        /// </summary>
        public struct BoardPosition
        {
            public string boardID;
            public int groupID;
            public int groupStep;
            public int groupDepth;

        }

        /// <summary>
        /// The same board and search fields as BoardList without the paging values, used by
        /// getTotaRecodeCount.
        /// </summary>
        public struct BoardTotalCount
        {
            public string boardID;
            public string searchOption;
            public string searchKey;

        }
        #endregion  Variable structure
    }
    #endregion BO Variable 선언
}
