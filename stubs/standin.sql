-- The store of the company-servers stand-ins (README, "Stand-ins"): the tables the code's SQL and
-- requests name, and one demo company. Run once when the StandInDatabase file is missing.

-- accounts and plans
CREATE TABLE Company (ID INTEGER PRIMARY KEY, CID INTEGER NOT NULL, URL TEXT, CNAME TEXT, SerialNo TEXT, Address TEXT, ShopID INTEGER, IsDel INTEGER NOT NULL DEFAULT 0);
CREATE TABLE VIEW_OrderList (ID INTEGER PRIMARY KEY, web TEXT, cmstype INTEGER);

-- keyword groups, rules and counts (RankSystem's UserService SQL)
CREATE TABLE SeoGroup (ID INTEGER PRIMARY KEY AUTOINCREMENT, WordsType INTEGER, Cid INTEGER, Url TEXT, GroupTitle TEXT, IsDel INTEGER NOT NULL DEFAULT 0);
CREATE TABLE SeoGroupDetail (ID INTEGER PRIMARY KEY AUTOINCREMENT, GroupTypeID INTEGER, Cid INTEGER, Url TEXT, ContentTitle TEXT, IsDel INTEGER NOT NULL DEFAULT 0);
CREATE TABLE SeoRule (ID INTEGER PRIMARY KEY AUTOINCREMENT, Cid INTEGER, CheckingRule TEXT, IsDel INTEGER NOT NULL DEFAULT 0);
CREATE TABLE SeoKeyWordsCount (ID INTEGER PRIMARY KEY AUTOINCREMENT, Cid INTEGER, KeyWordsCount INTEGER, IsDel INTEGER NOT NULL DEFAULT 0);
CREATE TABLE uploadhistory (ID INTEGER PRIMARY KEY AUTOINCREMENT, uploaddate TEXT, uploadsum INTEGER, uploadsuss INTEGER, uploadfail INTEGER, userurl TEXT);

-- the customer site's CMS (ClientServiceT); ProTypeLtWords keeps ShortName as column 5
CREATE TABLE ProductType (ID INTEGER PRIMARY KEY AUTOINCREMENT, CID INTEGER, TypeName TEXT, ParentID INTEGER NOT NULL DEFAULT 0, Contents TEXT, tj INTEGER NOT NULL DEFAULT 0, IsDel INTEGER NOT NULL DEFAULT 0);
CREATE TABLE Products (ID INTEGER PRIMARY KEY AUTOINCREMENT, CID INTEGER, ProductName TEXT, TypeID1 INTEGER, TypeID2 INTEGER, Path TEXT, Remark TEXT, xg TEXT, indextjpx INTEGER, typetjpx INTEGER, px INTEGER, Contents TEXT, IsDel INTEGER NOT NULL DEFAULT 0);
CREATE TABLE NewsType (ID INTEGER PRIMARY KEY AUTOINCREMENT, CID INTEGER, TypeName TEXT, Contents TEXT, IsDel INTEGER NOT NULL DEFAULT 0);
CREATE TABLE News (ID INTEGER PRIMARY KEY AUTOINCREMENT, CID INTEGER, TypeID INTEGER, Title TEXT, Contents TEXT, IsDel INTEGER NOT NULL DEFAULT 0);
CREATE TABLE Keyinfo (ID INTEGER PRIMARY KEY AUTOINCREMENT, CID INTEGER, keyname TEXT, IsDel INTEGER NOT NULL DEFAULT 0);
CREATE TABLE ProLtWords (ID INTEGER PRIMARY KEY AUTOINCREMENT, CID INTEGER, PID INTEGER, ShortName TEXT, FrontWords TEXT, IsFront TEXT, LtWords TEXT, IsDel INTEGER NOT NULL DEFAULT 0);
CREATE TABLE ProTypeLtWords (ID INTEGER PRIMARY KEY AUTOINCREMENT, CID INTEGER, TID INTEGER, FrontWords TEXT, IsDel INTEGER NOT NULL DEFAULT 0, ShortName TEXT, IsFront TEXT, LtWords TEXT);
CREATE TABLE ProTypeSearchWords (ID INTEGER PRIMARY KEY AUTOINCREMENT, CID INTEGER, TID INTEGER, SearchWords TEXT, IsDel INTEGER NOT NULL DEFAULT 0);
CREATE TABLE ProSearchWords (ID INTEGER PRIMARY KEY AUTOINCREMENT, CID INTEGER, PID INTEGER, SearchWords TEXT, IsDel INTEGER NOT NULL DEFAULT 0);
CREATE TABLE RelatedWords (Words TEXT, ID INTEGER PRIMARY KEY AUTOINCREMENT, CID INTEGER, IsDel INTEGER NOT NULL DEFAULT 0);
CREATE TABLE Images (ID INTEGER PRIMARY KEY AUTOINCREMENT, CID INTEGER, FileName TEXT, Data BLOB, UpdateTime TEXT);

-- keyword lists, rank tasks (state 0 waiting, 1 handed out, 2 done), saved rank reports
CREATE TABLE KeywordList (ID INTEGER PRIMARY KEY AUTOINCREMENT, CID INTEGER, Data BLOB, UpdateTime TEXT);
CREATE TABLE RankTask (ID INTEGER PRIMARY KEY AUTOINCREMENT, ksid INTEGER, CID INTEGER, shopid INTEGER, keyname TEXT, keytype TEXT, url TEXT, xzname TEXT NOT NULL DEFAULT '', pages INTEGER NOT NULL DEFAULT 5,
    state INTEGER NOT NULL DEFAULT 0, lease TEXT, taketime TEXT, updatetime TEXT,
    baidu INTEGER NOT NULL DEFAULT -1, sogou INTEGER NOT NULL DEFAULT -1, so INTEGER NOT NULL DEFAULT -1, mbaidu INTEGER NOT NULL DEFAULT -1, msogou INTEGER NOT NULL DEFAULT -1, sm INTEGER NOT NULL DEFAULT -1,
    baiduurl TEXT, sogouurl TEXT, sourl TEXT, mbaiduurl TEXT, msogouurl TEXT, smurl TEXT);
CREATE TABLE RankReport (ID INTEGER PRIMARY KEY AUTOINCREMENT, CID INTEGER, FileName TEXT, Content TEXT, UpdateTime TEXT);
-- search URL templates of the rank worker in CmsxRanking's engine order; sites it may rank
CREATE TABLE CmxUrl (ID INTEGER PRIMARY KEY, Engine TEXT, Url TEXT);
CREATE TABLE RestrictedWeb (ID INTEGER PRIMARY KEY AUTOINCREMENT, Web TEXT);

-- demo data (no cmstype 3 row: the premium plan answers unpaid)
INSERT INTO Company (CID, URL, CNAME, SerialNo, Address, ShopID) VALUES (2046, 'www.demo-site.example', '示范水箱设备有限公司', 'DEMO2046SN', '江苏省苏州市吴中区示范路88号', 1046);
INSERT INTO VIEW_OrderList (web, cmstype) VALUES ('www.demo-site.example', 1);
INSERT INTO ProductType (ID, CID, TypeName, ParentID, Contents, tj) VALUES (1, 2046, '不锈钢水箱', 0, 'buxiugangshuixiang', 3), (2, 2046, '水箱配件', 0, 'shuixiangpeijian', 2), (3, 2046, '方形水箱', 1, 'fangxingshuixiang', 1);
INSERT INTO Products (ID, CID, ProductName, TypeID1, TypeID2, Path, indextjpx, typetjpx, px, Contents) VALUES (1, 2046, '不锈钢方形水箱', 1, 3, 'uploadfile/1.jpg', 1, 1, 1, '1.html'), (2, 2046, '水箱配件浮球阀', 2, 0, 'uploadfile/2.jpg', 2, 2, 2, '2.html');
INSERT INTO NewsType (ID, CID, TypeName, Contents) VALUES (1, 2046, '公司新闻', 'gongsixinwen');
INSERT INTO News (ID, CID, TypeID, Title, Contents) VALUES (1, 2046, 1, '示范水箱新厂投产', '1');
INSERT INTO Keyinfo (CID, keyname) VALUES (2046, '不锈钢水箱'), (2046, '水箱配件');
INSERT INTO ProLtWords (CID, PID, ShortName, FrontWords, IsFront, LtWords) VALUES (2046, 1, '方形水箱', '优质,', '1', '优质,专业');
INSERT INTO ProTypeLtWords (CID, TID, FrontWords, ShortName, IsFront, LtWords) VALUES (2046, 1, '优质,', '不锈钢水箱', '1', '优质,专业');
INSERT INTO ProTypeSearchWords (CID, TID, SearchWords) VALUES (2046, 1, '价格');
INSERT INTO ProSearchWords (CID, PID, SearchWords) VALUES (2046, 1, '厂家');
INSERT INTO RelatedWords (Words, CID) VALUES ('不锈钢水箱价格', 2046), ('不锈钢水箱厂家', 2046);
INSERT INTO CmxUrl (ID, Engine, Url) VALUES
    (1, 'baidu', 'https://www.baidu.com/s?wd={0}&rn=50'),
    (2, 'sogou', 'https://www.sogou.com/sogou?query={0}&num={1}'),
    (3, 'so', 'https://www.haosou.com/s?q={0}&pn={1}'),
    (4, 'mbaidu', 'http://m.baidu.com/s?word={0}&pn={1}'),
    (5, 'msogou', 'http://wap.sogou.com/web/searchList.jsp?keyword={0}&p={1}'),
    (6, 'sm', 'http://m.sm.cn/s?q={0}&page={1}');
INSERT INTO RestrictedWeb (Web) VALUES ('www.demo-site.example');
-- saved rank reports of the demo account: an older report of the old system (simple table), then one written by RecordClass.WriteHtml
INSERT INTO RankReport (CID, FileName, Content, UpdateTime) VALUES
    (2046, '26113009.html', '<TABLE id=simplenewtr name="newsimpletable"><TBODY><TR><TD>序号</TD><TD>关键词</TD><TD>百度</TD><TD>360</TD><TD>搜狗</TD><TD>百度移动</TD><TD>搜狗移动</TD><TD>神马（UC）</TD></TR><TR id=tr1><TD>1</TD><TD>不锈钢水箱</TD><TD>第1页 第6条</TD><TD>第1页 第4条</TD><TD>无</TD><TD>第1页 第3条</TD><TD>无</TD><TD>第1页 第5条</TD></TR><TR id=tr2><TD>2</TD><TD>水箱配件</TD><TD>第2页 第5条</TD><TD>无</TD><TD>无</TD><TD>无</TD><TD>无</TD><TD>无</TD></TR></TBODY></TABLE>', '2026-11-30 09:00:00'),
    (2046, '26120109.html', '<input type="hidden" value=''2026-12-01 09:00:00'' /><table id="newtr" style="width: 100%; line-height: 24px; font-size: 12px;" name="newtable"> <tbody><tr style="font-size: 12px; background-color: rgb(228, 228, 228);"><td style="width: 75px; text-align: center;">序号</td><td style="width: 282px; text-align: center;">关键词</td><td style="width: 75px; text-align: center;">搜索引擎</td><td style="width: 141px; text-align: center;">排名</td><td style="width: 94px; text-align: center;">排名变化</td><td style="width: 169px; text-align: center;">预估带来流量(IP)</td><td style="width: 104px; text-align: center;">查看</td></tr><tr><td width="8%" align="center">1</td><td width="30%" align="center">&#19981;&#38152;&#38050;&#27700;&#31665;</td><td width="8%" align="center">&#30334;&#24230;</td><td width="15%" align="center" result="&#31532;1&#39029; &#31532;5&#26465;">&#31532;1&#39029; &#31532;5&#26465;</td><td width="10%" align="center"><label style="color:green;font-weight:bolder;">↑</label></td><td width="18%" align="center">10 ~ 20</td><td width="11%" align="center"><a  style="color:#3366FF" href="http://www.demo-site.example/" target="_blank">查看结果</a> </td></tr><tr><td width="8%" align="center">2</td><td width="30%" align="center">&#27700;&#31665;&#37197;&#20214;</td><td width="8%" align="center">&#30334;&#24230;</td><td width="15%" align="center" result="&#31532;2&#39029; &#31532;3&#26465;">&#31532;2&#39029; &#31532;3&#26465;</td><td width="10%" align="center"><label style="color:green;font-weight:bolder;">↑</label></td><td width="18%" align="center">1 ~ 3</td><td width="11%" align="center"><a  style="color:#3366FF" href="http://www.demo-site.example/product/2.html" target="_blank">查看结果</a> </td></tr><tr><td width="8%" align="center">3</td><td width="30%" align="center">&#19981;&#38152;&#38050;&#27700;&#31665;</td><td width="8%" align="center">360</td><td width="15%" align="center" result="&#31532;1&#39029; &#31532;4&#26465;">&#31532;1&#39029; &#31532;4&#26465;</td><td width="10%" align="center"><label style="color:green;font-weight:bolder;">↑</label></td><td width="18%" align="center">3 ~ 10</td><td width="11%" align="center"><a  style="color:#3366FF" href="http://www.demo-site.example/" target="_blank">查看结果</a> </td></tr></tbody></table>', '2026-12-01 09:00:00');
