-- Dữ liệu mẫu (ngày tính theo ngày nạp nên dùng được vào ngày nào cũng được)
-- Thí sinh (kiểu "Thí sinh", tên đăng nhập lambai@congty, mật khẩu là mã dự thi):
--   TS001 Nguyễn Văn An (NV001, Công nhân vận hành), TS002 Trần Thị Bình (NV002, Kỹ thuật viên sửa chữa)
-- Người dùng (kiểu "Quản lý"): admin / Admin@123 (cấp 0, tải lên và tải về),
--   quanly / QuanLy@123 (cấp 1, chỉ tải về), khoa / Khoa@123 (đã khóa)
-- Kỳ thi đang mở cho cả hai thí sinh:
--   KT01 loại 001 (định kỳ, giữ chức danh và phòng đã xếp), 5 câu, 30 phút, một đáp án đúng, trừ 0,5 điểm mỗi câu sai
--   KT02 loại 000 (tự chọn chức danh và phòng), 4 câu, 20 phút, nhiều đáp án đúng, chỉ tính câu đúng
-- KT00: kỳ thi đầu năm nay, mỗi thí sinh đã nộp một bài (2 đúng, 1 sai, 1 bỏ trống: 4,50 điểm)
-- Ngân hàng mỗi chức danh: 6 câu một đáp án đúng, 5 câu nhiều đáp án đúng; câu 1 có hình. Ứng dụng: AppID 1.

INSERT INTO TbDanhMuc_DonVi VALUES ('DV01', 'Công ty Điện lực Mẫu'), ('DV02', 'Phân xưởng Vận hành'), ('DV03', 'Phân xưởng Sửa chữa');
INSERT INTO TbDanhMuc_ChucDanh VALUES ('CD01', 'Công nhân vận hành'), ('CD02', 'Kỹ thuật viên sửa chữa');
INSERT INTO TbDanhMuc_PhongThi VALUES ('P01', 'Phòng thi số 1'), ('P02', 'Phòng thi số 2');
INSERT INTO TbDanhMuc_LoaiKyThi VALUES ('000', 'Thi tự chọn chức danh'), ('001', 'Kiểm tra định kỳ');
INSERT INTO TbDanhMuc_KieuTinhDiem VALUES (0, 'Chỉ tính câu trả lời đúng'), (1, 'Trừ điểm câu trả lời sai');
INSERT INTO TbDanhMuc_KieuNopBai VALUES (0, 'Thí sinh nộp bài'), (1, 'Hết giờ, tự động nộp bài');
INSERT INTO TbDanhMuc_KieuLamBai VALUES (1, 'Trắc nghiệm trên web');
INSERT INTO TbDanhMuc_NhanVien VALUES
  ('NV001', 'Nguyễn Văn An', 'TS001', 'CD01', 3, 'DV02'),
  ('NV002', 'Trần Thị Bình', 'TS002', 'CD02', 4, 'DV03');
INSERT INTO TbHeThong_NguoiDung VALUES
  ('ND01', 'Quản trị hệ thống', 'admin', 'Admin@123', 0, 0),
  ('ND02', 'Cán bộ quản lý', 'quanly', 'QuanLy@123', 1, 0),
  ('ND03', 'Tài khoản đã khóa', 'khoa', 'Khoa@123', 1, 1);
INSERT INTO TbHeThong_AppDownLoad VALUES (1, 'HuongDanThi.txt', 'Hướng dẫn làm bài thi trực tuyến');

INSERT INTO TbKyThi_KyThi VALUES
  ('KT01', 'Kiểm tra định kỳ an toàn điện', '001', 'DV01', CURDATE() - INTERVAL 1 YEAR, CURDATE() + INTERVAL 10 YEAR, 30, 5, 0, 1, 0.5, 0),
  ('KT02', 'Thi nâng bậc tự chọn chức danh', '000', 'DV01', CURDATE() - INTERVAL 1 YEAR, CURDATE() + INTERVAL 10 YEAR, 20, 4, 1, 0, 0, 0),
  ('KT00', 'Kiểm tra đầu năm', '001', 'DV01', MAKEDATE(YEAR(CURDATE()), 1), MAKEDATE(YEAR(CURDATE()), 1), 15, 4, 0, 1, 0.5, 1);
INSERT INTO TbKyThi_ChucDanh VALUES ('KT00', 'CD01'), ('KT00', 'CD02'), ('KT01', 'CD01'), ('KT01', 'CD02'), ('KT02', 'CD01'), ('KT02', 'CD02');
INSERT INTO TbKyThi_PhongThi VALUES ('KT00', 'P01'), ('KT00', 'P02'), ('KT01', 'P01'), ('KT01', 'P02'), ('KT02', 'P01'), ('KT02', 'P02');

INSERT INTO TbKyThi_CauHoi (MaCauHoi, MaChucDanh, NhieuDapAnDung, NoiDungCauHoi) VALUES
  (1, 'CD01', 0, 'Điện áp an toàn lớn nhất khi làm việc ở nơi ẩm ướt là bao nhiêu (xem hình)?'),
  (2, 'CD01', 0, 'Trước khi làm việc trên thiết bị đã cắt điện, việc đầu tiên phải làm là gì?'),
  (3, 'CD01', 0, 'Bình chữa cháy nào dùng được cho thiết bị đang mang điện?'),
  (4, 'CD01', 0, 'Khi thấy người bị điện giật, việc đầu tiên phải làm là gì?'),
  (5, 'CD01', 0, 'Biển "Cấm đóng điện! Có người đang làm việc" được treo ở đâu?'),
  (6, 'CD01', 0, 'Đơn vị đo điện trở là gì?'),
  (7, 'CD02', 0, 'Dụng cụ nào dùng để đo điện trở cách điện?'),
  (8, 'CD02', 0, 'Công suất của mạch điện một chiều được tính thế nào?'),
  (9, 'CD02', 0, 'Trước khi sửa chữa động cơ điện phải làm gì?'),
  (10, 'CD02', 0, 'Cầu chì dùng để làm gì?'),
  (11, 'CD02', 0, 'Tần số của lưới điện Việt Nam là bao nhiêu?'),
  (12, 'CD02', 0, 'Dây nối đất bảo vệ thường có màu gì?'),
  (13, 'CD01', 1, 'Những thứ nào là trang bị an toàn cá nhân?'),
  (14, 'CD01', 1, 'Biện pháp kỹ thuật khi cắt điện để làm việc gồm những gì?'),
  (15, 'CD01', 1, 'Những kim loại nào dẫn điện tốt?'),
  (16, 'CD01', 1, 'Những thiết bị nào là thiết bị đóng cắt?'),
  (17, 'CD01', 1, 'Người bị điện giật đã được tách khỏi nguồn điện, cần làm gì?'),
  (18, 'CD02', 1, 'Những dụng cụ nào đo được điện áp?'),
  (19, 'CD02', 1, 'Nguyên nhân nào có thể làm động cơ nóng quá mức?'),
  (20, 'CD02', 1, 'Những vật liệu nào là vật liệu cách điện?'),
  (21, 'CD02', 1, 'Những thiết bị nào bảo vệ quá dòng?'),
  (22, 'CD02', 1, 'Sau khi sửa chữa xong phải làm gì?');
INSERT INTO TbKyThi_DapAn (MaCauHoi, PhuongAn, NoiDungDapAn, DapAnDung) VALUES
  (1, 'A', '12 V', 1), (1, 'B', '42 V', 0), (1, 'C', '110 V', 0), (1, 'D', '220 V', 0),
  (2, 'A', 'Kiểm tra không còn điện', 1), (2, 'B', 'Tháo tiếp địa', 0), (2, 'C', 'Đóng điện thử', 0), (2, 'D', 'Báo cáo xong việc', 0),
  (3, 'A', 'Bình bọt', 0), (3, 'B', 'Bình khí CO2', 1), (3, 'C', 'Nước', 0), (3, 'D', 'Cát ướt', 0),
  (4, 'A', 'Kéo tay người bị nạn ra', 0), (4, 'B', 'Cắt nguồn điện', 1), (4, 'C', 'Gọi điện báo cáo', 0), (4, 'D', 'Dội nước lên người bị nạn', 0),
  (5, 'A', 'Ở tay thao tác của thiết bị đóng cắt', 1), (5, 'B', 'Ở cửa phòng', 0), (5, 'C', 'Ở chỗ làm việc', 0), (5, 'D', 'Ở tường nhà', 0),
  (6, 'A', 'Vôn', 0), (6, 'B', 'Ampe', 0), (6, 'C', 'Ôm', 1), (6, 'D', 'Oát', 0),
  (7, 'A', 'Ampe kìm', 0), (7, 'B', 'Mê-gôm-mét', 1), (7, 'C', 'Vôn kế', 0), (7, 'D', 'Oát kế', 0),
  (8, 'A', 'P = U x I', 1), (8, 'B', 'P = U / I', 0), (8, 'C', 'P = I / U', 0), (8, 'D', 'P = U + I', 0),
  (9, 'A', 'Cắt điện và treo biển báo', 1), (9, 'B', 'Chạy thử động cơ', 0), (9, 'C', 'Tháo vỏ ngay', 0), (9, 'D', 'Tra dầu mỡ', 0),
  (10, 'A', 'Bảo vệ ngắn mạch', 1), (10, 'B', 'Đo dòng điện', 0), (10, 'C', 'Tăng điện áp', 0), (10, 'D', 'Ổn định điện áp', 0),
  (11, 'A', '50 Hz', 1), (11, 'B', '60 Hz', 0), (11, 'C', '100 Hz', 0), (11, 'D', '25 Hz', 0),
  (12, 'A', 'Đỏ', 0), (12, 'B', 'Đen', 0), (12, 'C', 'Xanh lá sọc vàng', 1), (12, 'D', 'Trắng', 0),
  (13, 'A', 'Găng tay cách điện', 1), (13, 'B', 'Ủng cách điện', 1), (13, 'C', 'Đồng hồ đeo tay', 0), (13, 'D', 'Mũ bảo hộ', 1),
  (14, 'A', 'Cắt điện', 1), (14, 'B', 'Kiểm tra không còn điện', 1), (14, 'C', 'Đặt tiếp địa', 1), (14, 'D', 'Mở cửa tủ điện', 0),
  (15, 'A', 'Đồng', 1), (15, 'B', 'Nhôm', 1), (15, 'C', 'Sứ', 0), (15, 'D', 'Cao su', 0),
  (16, 'A', 'Máy cắt', 1), (16, 'B', 'Dao cách ly', 1), (16, 'C', 'Máy biến áp', 0), (16, 'D', 'Tụ bù', 0),
  (17, 'A', 'Kiểm tra nhịp thở', 1), (17, 'B', 'Hô hấp nhân tạo nếu ngừng thở', 1), (17, 'C', 'Cho uống rượu', 0), (17, 'D', 'Để nằm một mình', 0),
  (18, 'A', 'Vôn kế', 1), (18, 'B', 'Đồng hồ vạn năng', 1), (18, 'C', 'Mê-gôm-mét', 0), (18, 'D', 'Thước cặp', 0),
  (19, 'A', 'Quá tải', 1), (19, 'B', 'Mất một pha', 1), (19, 'C', 'Điện áp đúng định mức', 0), (19, 'D', 'Quạt làm mát tốt', 0),
  (20, 'A', 'Sứ', 1), (20, 'B', 'Cao su', 1), (20, 'C', 'Thủy tinh', 1), (20, 'D', 'Đồng', 0),
  (21, 'A', 'Cầu chì', 1), (21, 'B', 'Áp-tô-mát', 1), (21, 'C', 'Công tắc', 0), (21, 'D', 'Ổ cắm', 0),
  (22, 'A', 'Thu dọn dụng cụ', 1), (22, 'B', 'Tháo tiếp địa đã đặt', 1), (22, 'C', 'Đóng điện khi còn người làm việc', 0), (22, 'D', 'Bỏ biển báo trước khi kiểm tra', 0);
-- Ảnh PNG 1x1
INSERT INTO TbKyThi_HinhAnh (MaCauHoi, MaDapAn, HinhAnh) VALUES (1, NULL,
  0x89504E470D0A1A0A0000000D4948445200000001000000010802000000907753DE0000000C49444154789C6390F75B0000019D010E2C1A7F450000000049454E44AE426082);

INSERT INTO TbKyThi_DanhSachThi (MaKyThi, MaNhanVien, MaChucDanh, MaPhongThi) VALUES
  ('KT01', 'NV001', 'CD01', 'P01'), ('KT01', 'NV002', 'CD02', 'P02'),
  ('KT02', 'NV001', 'CD01', 'P01'), ('KT02', 'NV002', 'CD02', 'P01'),
  ('KT00', 'NV001', 'CD01', 'P01'), ('KT00', 'NV002', 'CD02', 'P02');

-- Bài đã nộp của KT00: rút đề, trả lời đúng câu 1-2, sai câu 3, bỏ trống câu 4, rồi nộp
CALL prcExec_KyThi_BaiThiLuuTru('KT00', 'P01', 'CD01', 'NV001');
CALL prcExec_KyThi_BaiThiLuuTru('KT00', 'P02', 'CD02', 'NV002');
UPDATE TbKyThi_KetQua r JOIN TbKyThi_DanhSachThi s ON s.MaDanhSachThi = r.MaDanhSachThi JOIN TbKyThi_DapAn a ON a.MaDapAn = r.MaDapAn
SET r.DapAnThiSinh = IF(r.STTCauHoi < 3, a.DapAnDung,
  a.PhuongAn = (SELECT MIN(x.PhuongAn) FROM TbKyThi_DapAn x WHERE x.MaCauHoi = r.MaCauHoi AND NOT x.DapAnDung))
WHERE s.MaKyThi = 'KT00' AND r.STTCauHoi <= 3;
SET @BatDau = LEAST(NOW(), TIMESTAMP(MAKEDATE(YEAR(CURDATE()), 1), '08:00:00'));
UPDATE TbKyThi_DanhSachThi s SET s.ThoiGianBatDau = @BatDau WHERE s.MaKyThi = 'KT00';
SET @KetThuc = DATE_FORMAT(@BatDau + INTERVAL 12 MINUTE, '%d/%m/%Y %H:%i:%s');
SET @Ma1 = (SELECT s.MaDanhSachThi FROM TbKyThi_DanhSachThi s WHERE s.MaKyThi = 'KT00' AND s.MaNhanVien = 'NV001');
SET @Ma2 = (SELECT s.MaDanhSachThi FROM TbKyThi_DanhSachThi s WHERE s.MaKyThi = 'KT00' AND s.MaNhanVien = 'NV002');
CALL prcPMTSWeb_NopBai(@Ma1, @KetThuc, 0);
CALL prcPMTSWeb_NopBai(@Ma2, @KetThuc, 0);
