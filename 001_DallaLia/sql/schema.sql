-- 게시판 데이터베이스: 테이블과 BoardDAO 가 부르는 저장 프로시저 (MariaDB)
-- 프로시저 안에서 매개변수는 같은 이름의 컬럼보다 앞서므로, 컬럼은 항상 테이블 별칭을 붙여 쓴다.
DROP DATABASE IF EXISTS DallaLia;
CREATE DATABASE DallaLia CHARACTER SET utf8mb4;
USE DallaLia;

CREATE TABLE BoardMaster (
    BoardID VARCHAR(12) PRIMARY KEY,
    AdminPW VARCHAR(12) NOT NULL,
    ReadOnly CHAR(1) NOT NULL DEFAULT 'F'
);

CREATE TABLE BoardList (
    BoardID VARCHAR(12) NOT NULL,
    GroupID INT NOT NULL,
    GroupStep INT NOT NULL,
    GroupDepth INT NOT NULL,
    Subject VARCHAR(120),
    Writer VARCHAR(12),
    Email VARCHAR(50),
    FileName VARCHAR(12),
    FileSize VARCHAR(12),
    Password VARCHAR(12),
    ReadCount INT NOT NULL DEFAULT 0,
    DownloadCount INT NOT NULL DEFAULT 0,
    PRIMARY KEY (BoardID, GroupID, GroupStep)
);

CREATE TABLE BoardContent (
    BoardID VARCHAR(12) NOT NULL,
    GroupID INT NOT NULL,
    GroupStep INT NOT NULL,
    Content TEXT,
    PRIMARY KEY (BoardID, GroupID, GroupStep)
);

-- 페이지가 쓰는 게시판 "Test" 와, 관리자만 쓰는 읽기 전용 게시판 "Notice"
INSERT INTO BoardMaster (BoardID, AdminPW, ReadOnly) VALUES ('Test', 'admin', 'F'), ('Notice', 'admin', 'T');

CREATE USER IF NOT EXISTS 'board'@'localhost' IDENTIFIED BY 'board';
GRANT ALL ON DallaLia.* TO 'board'@'localhost';

DELIMITER //

-- 검색조건: @SearchOption 이 가리키는 컬럼에 @SearchKey 가 들어 있는지 (빈 검색어는 모두)
CREATE FUNCTION searchMatch(SearchOption VARCHAR(10), SearchKey VARCHAR(30), Subject VARCHAR(120),
    Writer VARCHAR(12), Email VARCHAR(50), Content TEXT) RETURNS BOOLEAN DETERMINISTIC
RETURN SearchKey = '' OR INSTR(CASE SearchOption WHEN 'Subject' THEN Subject WHEN 'Writer' THEN Writer
    WHEN 'Email' THEN Email WHEN 'Content' THEN Content END, SearchKey) > 0 //

CREATE PROCEDURE getBoardMaster(BoardID VARCHAR(12))
SELECT m.* FROM BoardMaster m WHERE m.BoardID = BoardID //

CREATE PROCEDURE getGroupID(BoardID VARCHAR(12))
BEGIN
    DECLARE newGroupID INT;
    SELECT MAX(l.GroupID) + 1 INTO newGroupID FROM BoardList l WHERE l.BoardID = BoardID;
    SELECT newGroupID AS GroupID;
END //

CREATE PROCEDURE insertBoardContent(BoardID VARCHAR(12), GroupID INT, GroupStep INT, Content TEXT)
INSERT INTO BoardContent (BoardID, GroupID, GroupStep, Content) VALUES (BoardID, GroupID, GroupStep, Content) //

CREATE PROCEDURE insertBoardList(BoardID VARCHAR(12), GroupID INT, GroupStep INT, GroupDepth INT,
    Subject VARCHAR(120), Writer VARCHAR(12), Email VARCHAR(50), FileName VARCHAR(12), FileSize VARCHAR(12), Password VARCHAR(12))
INSERT INTO BoardList (BoardID, GroupID, GroupStep, GroupDepth, Subject, Writer, Email, FileName, FileSize, Password)
VALUES (BoardID, GroupID, GroupStep, GroupDepth, Subject, Writer, Email, FileName, FileSize, Password) //

-- 최신 글타래부터, 글타래 안에서는 GroupStep 순으로 앞의 @TopCount 건
CREATE PROCEDURE getBoardList(BoardID VARCHAR(12), SearchOption VARCHAR(10), SearchKey VARCHAR(30), TopCount INT)
SELECT l.* FROM BoardList l
LEFT JOIN BoardContent c ON c.BoardID = l.BoardID AND c.GroupID = l.GroupID AND c.GroupStep = l.GroupStep
WHERE l.BoardID = BoardID AND searchMatch(SearchOption, SearchKey, l.Subject, l.Writer, l.Email, c.Content)
ORDER BY l.GroupID DESC, l.GroupStep
LIMIT TopCount //

CREATE PROCEDURE getBoardInfomation(BoardID VARCHAR(12), GroupID INT, GroupStep INT)
SELECT l.*, c.Content FROM BoardList l
LEFT JOIN BoardContent c ON c.BoardID = l.BoardID AND c.GroupID = l.GroupID AND c.GroupStep = l.GroupStep
WHERE l.BoardID = BoardID AND l.GroupID = GroupID AND l.GroupStep = GroupStep //

DELIMITER ;
