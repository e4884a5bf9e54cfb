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
    Password VARCHAR(100),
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
    Subject VARCHAR(120), Writer VARCHAR(12), Email VARCHAR(50), FileName VARCHAR(12), FileSize VARCHAR(12), Password VARCHAR(100))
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

-- 검색조건에 맞는 글의 건수 (INT)
CREATE PROCEDURE getTotalRecodeCount(BoardID VARCHAR(12), SearchOption VARCHAR(10), SearchKey VARCHAR(30))
BEGIN
    DECLARE totalRecodeCount INT;
    SELECT COUNT(*) INTO totalRecodeCount FROM BoardList l
    LEFT JOIN BoardContent c ON c.BoardID = l.BoardID AND c.GroupID = l.GroupID AND c.GroupStep = l.GroupStep
    WHERE l.BoardID = BoardID AND searchMatch(SearchOption, SearchKey, l.Subject, l.Writer, l.Email, c.Content);
    SELECT totalRecodeCount AS TotalRecodeCount;
END //

CREATE PROCEDURE updateBoardList(BoardID VARCHAR(12), GroupID INT, GroupStep INT, Subject VARCHAR(120),
    Writer VARCHAR(12), Email VARCHAR(50), FileName VARCHAR(12), FileSize VARCHAR(12), Password VARCHAR(100))
UPDATE BoardList l SET l.Subject = Subject, l.Writer = Writer, l.Email = Email, l.FileName = FileName,
    l.FileSize = FileSize, l.Password = Password
WHERE l.BoardID = BoardID AND l.GroupID = GroupID AND l.GroupStep = GroupStep //

CREATE PROCEDURE updateBoardContent(BoardID VARCHAR(12), GroupID INT, GroupStep INT, Content TEXT)
UPDATE BoardContent c SET c.Content = Content
WHERE c.BoardID = BoardID AND c.GroupID = GroupID AND c.GroupStep = GroupStep //

CREATE PROCEDURE deleteBoardList(BoardID VARCHAR(12), GroupID INT, GroupStep INT)
DELETE FROM BoardList WHERE BoardList.BoardID = BoardID AND BoardList.GroupID = GroupID AND BoardList.GroupStep = GroupStep //

CREATE PROCEDURE deleteBoardContent(BoardID VARCHAR(12), GroupID INT, GroupStep INT)
DELETE FROM BoardContent WHERE BoardContent.BoardID = BoardID AND BoardContent.GroupID = GroupID AND BoardContent.GroupStep = GroupStep //

CREATE PROCEDURE incrementReadCount(BoardID VARCHAR(12), GroupID INT, GroupStep INT)
UPDATE BoardList l SET l.ReadCount = l.ReadCount + 1
WHERE l.BoardID = BoardID AND l.GroupID = GroupID AND l.GroupStep = GroupStep //

CREATE PROCEDURE incrementDownloadCount(BoardID VARCHAR(12), GroupID INT, GroupStep INT)
UPDATE BoardList l SET l.DownloadCount = l.DownloadCount + 1
WHERE l.BoardID = BoardID AND l.GroupID = GroupID AND l.GroupStep = GroupStep //

-- 답글이 들어갈 GroupStep: 부모 뒤에서 부모보다 깊지 않은 첫 글의 자리, 없으면 글타래의 끝 다음 (INT)
CREATE PROCEDURE getGroupStep(BoardID VARCHAR(12), GroupID INT, GroupStep INT, GroupDepth INT)
BEGIN
    DECLARE newGroupStep INT;
    SELECT COALESCE(MIN(CASE WHEN l.GroupStep > GroupStep AND l.GroupDepth <= GroupDepth THEN l.GroupStep END),
        MAX(l.GroupStep) + 1) INTO newGroupStep
    FROM BoardList l WHERE l.BoardID = BoardID AND l.GroupID = GroupID;
    SELECT newGroupStep AS GroupStep;
END //

-- 글타래에서 @GroupStep 이후의 글을 한 칸씩 밀어 답글 자리를 만든다 (키가 겹치지 않게 뒤에서부터)
CREATE PROCEDURE incrementGroupStepBoardList(BoardID VARCHAR(12), GroupID INT, GroupStep INT)
UPDATE BoardList SET BoardList.GroupStep = BoardList.GroupStep + 1
WHERE BoardList.BoardID = BoardID AND BoardList.GroupID = GroupID AND BoardList.GroupStep >= GroupStep
ORDER BY BoardList.GroupStep DESC //

CREATE PROCEDURE incrementGroupStepBoardContent(BoardID VARCHAR(12), GroupID INT, GroupStep INT)
UPDATE BoardContent SET BoardContent.GroupStep = BoardContent.GroupStep + 1
WHERE BoardContent.BoardID = BoardID AND BoardContent.GroupID = GroupID AND BoardContent.GroupStep >= GroupStep
ORDER BY BoardContent.GroupStep DESC //

DELIMITER ;
