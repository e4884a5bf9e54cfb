/*
 * Tests BoardFramework and BoardCommonSource through the SQL Server endpoint, and supplies the
 * helpers that BoardDAOTests imports statically. Post builds a post whose content is "본문 " plus
 * its subject. List reads one page of the BoardList table, searched by subject. Write stores a
 * post on "Test" and finds its GroupID by listing that subject. NewKey makes subjects unique, so
 * tests in the shared database find only their own posts.
 */
using System;
using System.Data;
using System.Linq;
using DallaLia;
using Xunit;

// The tests share one database: posts on a board must not race for the same GroupID.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DallaLia.Tests
{
    public class BoardFrameworkTests
    {
        // The SQL Server stand-in started by stubs/start-db.sh.
        public const string ConnectionString = "Data Source=127.0.0.1,1433;Initial Catalog=DallaLia;User ID=board;Password=board";

        public static BoardVariable.BoardInput Post(string boardID, string subject, string password = "pw")
        {
            return new BoardVariable.BoardInput
            {
                boardID = boardID, subject = subject, writer = "작성자", email = "a@b.c",
                fileName = "", fileSize = "", password = password, content = "본문 " + subject
            };
        }

        public static DataRow[] List(string boardID, string searchKey, int currentPage = 1, int pageSize = 10)
        {
            var variable = new BoardVariable.BoardList
            {
                boardID = boardID, searchOption = "Subject", searchKey = searchKey, currentPage = currentPage, pageSize = pageSize
            };
            // A new BoardFramework is made on each call, and searchOption "Subject" matches the
            // key against subjects, returning at most pageSize rows of the page asked for.
            return new BoardFramework(ConnectionString).getBoardList(variable).Tables["BoardList"].Rows.Cast<DataRow>().ToArray();
        }

        // Writes a post on "Test" through BoardFramework and returns where it stands.
        public static BoardVariable.BoardIdentifier Write(string subject)
        {
            new BoardFramework(ConnectionString).insertBoard(Post("Test", subject));
            // Row 0 is the post just written because its subject is unique, and groupStep 1 is
            // taken as the place of a new post, which BoardDAOTests relies on.
            return new BoardVariable.BoardIdentifier { boardID = "Test", groupID = (int)List("Test", subject)[0]["GroupID"], groupStep = 1 };
        }

        public static string NewKey(string prefix)
        {
            // Eight hex digits of a new GUID, for example "답글-1a2b3c4d", keep keys from repeating
            // across runs.
            return prefix + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        [Fact]
        public void insertBoard_numbersThreadsAndKeepsReadOnlyBoardToItsAdmin()
        {
            var framework = new BoardFramework(ConnectionString);
            // "Notice" is the schema's read-only board, empty until this test writes on it.
            Assert.False(framework.insertBoard(Post("Notice", "공지", "guest")));
            Assert.Empty(List("Notice", ""));

            Assert.True(framework.insertBoard(Post("Notice", "첫 공지", "admin")));
            Assert.True(framework.insertBoard(Post("Notice", "둘째 공지", "admin")));
            // GroupIDs count from 1 on each board and the list shows the newest first, hence 2
            // then 1.
            Assert.Equal(new[] { 2, 1 }, List("Notice", "").Select(row => (int)row["GroupID"]));
        }

        [Fact]
        public void getBoardList_listsNewestFirstSearchesAndPages()
        {
            var framework = new BoardFramework(ConnectionString);
            string key = NewKey("목록");
            framework.insertBoard(Post("Test", key + "-older"));
            framework.insertBoard(Post("Test", key + "-newer"));

            Assert.Equal(new[] { key + "-newer", key + "-older" }, List("Test", key).Select(row => (string)row["Subject"]));
            Assert.Equal(new[] { key + "-older" }, List("Test", key + "-older").Select(row => (string)row["Subject"]));
            // Page 2 with a page size of 1 skips the newer post and returns only the older one.
            Assert.Equal(new[] { key + "-older" }, List("Test", key, 2, 1).Select(row => (string)row["Subject"]));
        }

        [Fact]
        public void getBoardInfomation_readsThePostWithKoreanTextIntact()
        {
            string subject = NewKey("게시글 읽기");
            var post = Write(subject);

            DataTable read = new BoardFramework(ConnectionString).getBoardInfomation(post).Tables["getBoardInfomation"];
            Assert.Equal(subject, read.Rows[0]["Subject"]);
            Assert.Equal("작성자", read.Rows[0]["Writer"]);
            Assert.Equal("본문 " + subject, read.Rows[0]["Content"]);

            DataTable field = new BoardCommonSource(ConnectionString).getBoardFieldValue(post).Tables["getBoardInfomation"];
            // Both read paths must yield the same values in the same column order.
            Assert.Equal(read.Rows[0].ItemArray, field.Rows[0].ItemArray);
        }
    }
}
