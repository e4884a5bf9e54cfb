/*
 * Tests BoardDAO against the shared database. Each test works on posts written on board "Test"
 * with a fresh NewKey subject, so searches and counts see only its own posts. Write, List, Post
 * and NewKey come from BoardFrameworkTests through the static using. Reply repeats a caller's
 * steps for placing a reply, which the threading test runs four times before checking the list
 * order.
 */
using System.Data;
using System.Linq;
using Xunit;
using static DallaLia.Tests.BoardFrameworkTests;

namespace DallaLia.Tests
{
    public class BoardDAOTests
    {
        private readonly BoardDAO dao = new BoardDAO(ConnectionString);

        private DataRow Read(BoardVariable.BoardIdentifier post)
        {
            // Throws if the post has no details row, since index 0 is read without a check.
            return dao.getBoardInfomation(post).getBoardInfomation[0];
        }

        private static BoardVariable.BoardTotalCount Count(string searchKey)
        {
            return new BoardVariable.BoardTotalCount { boardID = "Test", searchOption = "Subject", searchKey = searchKey };
        }

        [Fact]
        public void getTotaRecodeCount_countsWhatTheSearchMatches()
        {
            string key = NewKey("건수");
            Write(key);
            // The count for an empty key is compared with one page of up to 100000 rows, which
            // equals the whole list only while the board stays under that size.
            Assert.Equal(List("Test", "", 1, 100000).Length, dao.getTotaRecodeCount(Count("")));
            Assert.Equal(1, dao.getTotaRecodeCount(Count(key)));
        }

        [Fact]
        public void hasEditPermission_takesTheAdminOrThePostPassword()
        {
            var post = Write(NewKey("수정권한"));
            Assert.True(dao.hasEditPermission(post, "Test", "admin"));
            Assert.True(dao.hasEditPermission(post, "Test", "pw"));
            Assert.False(dao.hasEditPermission(post, "Test", "other"));
            // The stored password must differ from the plain "pw" that was written, so it is not
            // kept as typed.
            Assert.NotEqual("pw", Read(post)["Password"]);
        }

        [Fact]
        public void updateBoard_changesThePostAndOnlyAnExistingOne()
        {
            var post = Write(NewKey("수정"));
            var list = new BoardVariable.BoardListInput { subject = "고친 제목", writer = "고친이", email = "", fileName = "", fileSize = "", password = "pw" };
            Assert.True(dao.updateBoardList(list, post));
            Assert.True(dao.updateBoardContent(new BoardVariable.BoardContentInput { content = "고친 본문" }, post));
            Assert.Equal("고친 제목", Read(post)["Subject"]);
            Assert.Equal("고친 본문", Read(post)["Content"]);
            Assert.NotEqual("pw", Read(post)["Password"]);

            // No post stands at step 99 of this group, so the update must report false rather than
            // succeed on nothing.
            post.groupStep = 99;
            Assert.False(dao.updateBoardList(list, post));
        }

        [Fact]
        public void deleteBoard_removesThePostOnce()
        {
            string key = NewKey("삭제");
            var post = Write(key);
            Assert.True(dao.deleteBoardList(post));
            Assert.True(dao.deleteBoardContent(post));
            Assert.Empty(List("Test", key));
            Assert.False(dao.deleteBoardList(post));
        }

        [Fact]
        public void incrementCounts_raiseEachCounterByOne()
        {
            var post = Write(NewKey("조회수"));
            Assert.True(dao.incrementReadCount(post));
            Assert.True(dao.incrementDownloadCount(post));
            Assert.True(dao.incrementDownloadCount(post));
            Assert.Equal(1, Read(post)["ReadCount"]);
            Assert.Equal(2, Read(post)["DownloadCount"]);
        }

        // Places a reply the way a caller does: its step, room made there, then the post.
        private void Reply(BoardVariable.BoardIdentifier parent, int parentDepth, string subject)
        {
            var position = new BoardVariable.BoardPosition { boardID = "Test", groupID = parent.groupID, groupStep = parent.groupStep, groupDepth = parentDepth };
            var at = new BoardVariable.BoardIdentifier { boardID = "Test", groupID = parent.groupID, groupStep = dao.getGroupStep(position) };
            // Room is made at the returned step before the inserts, so rows already there move on
            // and the new post takes that step.
            dao.incrementGroupStepBoardList(at);
            dao.incrementGroupStepBoardContent(at);
            dao.insertBoardList(Post("Test", subject), at.groupID, at.groupStep, parentDepth + 1);
            dao.insertBoardContent(at, "본문 " + subject);
        }

        [Fact]
        public void getGroupStep_placesAReplyAfterItsParentsRepliesAndMovesTheRestOn()
        {
            string key = NewKey("답글");
            var root = Write(key + " R");
            // The assertions expect A at step 2 and AA at 3. B first lands at 4, then moves to 5
            // when A2 takes step 4 after AA, which is why root.groupStep is set to 5 to read B.
            var a = root; a.groupStep = 2;
            Reply(root, 0, key + " A");
            Reply(a, 1, key + " AA");
            Reply(root, 0, key + " B");
            Reply(a, 1, key + " A2");

            Assert.Equal(new[] { "R", "A", "AA", "A2", "B" }, List("Test", key).Select(row => ((string)row["Subject"]).Substring(key.Length + 1)));
            root.groupStep = 5;
            Assert.Equal("본문 " + key + " B", Read(root)["Content"]);
        }
    }
}
