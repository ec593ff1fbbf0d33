INSERT INTO bscDataBill VALUES (101, 'bill/order.aspx');
INSERT INTO bscDataBillD VALUES ('G-1', 'serial');
INSERT INTO FSysMainMenu VALUES (7, 101);
INSERT INTO FSysMainMenuParam VALUES (7, 'mode', 'edit'), (7, 'tab', '2');
INSERT INTO SysMessage VALUES
(1, 101, 500, 1, 0, 'G-1', '价格过高', 1, '2026-11-01 09:00:00'),
(2, 101, 500, 1, 1, 'G-1', '缺少盖章', 1, '2026-11-03 09:00:00'),
(3, 101, 500, 1, 0, 'G-1', 'unread', 0, '2026-11-04 09:00:00'),
(4, 101, 500, 1, 2, 'G-1', 'itype 2', 1, '2026-11-05 09:00:00'),
(5, 101, 501, 1, 0, 'G-1', 'other bill', 1, '2026-11-06 09:00:00');
