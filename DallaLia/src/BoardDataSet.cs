/*
 * A typed DataSet with two named tables whose row classes read their columns as strings. The
 * constructor adds both tables, and the properties return those same instances. Each table's
 * NewRowFromBuilder override makes every row created in it an instance of its own row class, so
 * the integer indexers can cast Rows[index].
 */
using System.Data;

namespace DallaLia
{
    // 게시판 데이터셋: BoardDAO 가 저장 프로시저의 결과로 채워서 돌려주는 형식화된 DataSet
    public class BoardDataSet : DataSet
    {
        private readonly BoardMasterDataTable boardMaster = new BoardMasterDataTable();
        private readonly getBoardInfomationDataTable boardInfomation = new getBoardInfomationDataTable();

        public BoardDataSet()
        {
            // The names given in the table constructors are the keys for lookups such as
            // Tables["getBoardInfomation"] in the tests.
            Tables.Add(boardMaster);
            Tables.Add(boardInfomation);
        }

        public BoardMasterDataTable BoardMaster { get { return boardMaster; } }
        public getBoardInfomationDataTable getBoardInfomation { get { return boardInfomation; } }

        // 게시판 정보 테이블 (getBoardMaster)
        public class BoardMasterDataTable : DataTable
        {
            public BoardMasterDataTable() : base("BoardMaster") { }
            public BoardMasterRow this[int index] { get { return (BoardMasterRow)Rows[index]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BoardMasterRow(builder); }
        }

        public class BoardMasterRow : DataRow
        {
            internal BoardMasterRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// The (string) casts throw InvalidCastException when the column holds DBNull, and the
            /// indexer throws when no column of that name exists or, on an empty table, when there
            /// is no row at that index.
            /// </summary>
            public string AdminPW { get { return (string)this["AdminPW"]; } }
            public string ReadOnly { get { return (string)this["ReadOnly"]; } }
        }

        // 글 상세내용 테이블 (getBoardInfomation)
        public class getBoardInfomationDataTable : DataTable
        {
            public getBoardInfomationDataTable() : base("getBoardInfomation") { }
            public getBoardInfomationRow this[int index] { get { return (getBoardInfomationRow)Rows[index]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new getBoardInfomationRow(builder); }
        }

        public class getBoardInfomationRow : DataRow
        {
            internal getBoardInfomationRow(DataRowBuilder builder) : base(builder) { }
            public string Password { get { return (string)this["Password"]; } }
        }
    }
}
