-- Thủ tục gọi từ NDAL. Tham số trùng tên cột nên mọi cột đều ghi kèm bí danh bảng.
DELIMITER //

CREATE PROCEDURE prcPMTSWeb_DangNhap(KieuDangNhap INT, TenDangNhap VARCHAR(100), MatKhau VARCHAR(100))
BEGIN
  DECLARE v_Kq VARCHAR(200) DEFAULT 'OK';
  IF KieuDangNhap = 0 THEN
    IF NOT (TenDangNhap = 'lambai@congty' AND EXISTS (SELECT 1 FROM TbDanhMuc_NhanVien n WHERE n.MaDuThi = MatKhau)) THEN
      SET v_Kq = 'Mã dự thi không đúng';
    END IF;
  ELSEIF KieuDangNhap = 1 THEN
    IF NOT EXISTS (SELECT 1 FROM TbHeThong_NguoiDung u WHERE u.TenDangNhap = TenDangNhap AND BINARY u.MatKhau = MatKhau) THEN
      SET v_Kq = 'Tên đăng nhập hoặc mật khẩu không đúng';
    ELSEIF EXISTS (SELECT 1 FROM TbHeThong_NguoiDung u WHERE u.TenDangNhap = TenDangNhap AND u.DaKhoa) THEN
      SET v_Kq = 'Tài khoản đã bị khóa';
    END IF;
  ELSE
    SET v_Kq = 'Chưa chọn kiểu đăng nhập';
  END IF;
  SELECT v_Kq AS KetQua;
END //

CREATE PROCEDURE prcPMTSWeb_CapDoNguoiDung(TenDangNhap VARCHAR(100), MatKhau VARCHAR(100))
BEGIN
  SELECT IFNULL((SELECT u.MaCapDo FROM TbHeThong_NguoiDung u
    WHERE u.TenDangNhap = TenDangNhap AND BINARY u.MatKhau = MatKhau AND NOT u.DaKhoa), -1) AS MaCapDo;
END //

CREATE PROCEDURE prcPMTSWeb_KyThiDangNhap(MaDuThi VARCHAR(50))
BEGIN
  SELECT n.MaNhanVien, n.HoTen, c.TenChucDanh, n.CapBacKyThuat, d.TenDonVi
  FROM TbDanhMuc_NhanVien n
  JOIN TbDanhMuc_ChucDanh c ON c.MaChucDanh = n.MaChucDanh
  JOIN TbDanhMuc_DonVi d ON d.MaDonVi = n.MaDonVi
  WHERE n.MaDuThi = MaDuThi;
  SELECT v.MaDanhSachThi, v.MaKyThi, v.TenKyThi, v.MaLoaiKyThi, v.TenLoaiKyThi, v.MaPhongThi, v.TenPhongThi,
    v.MaChucDanh, v.TenChucDanh, DATE_FORMAT(v.NgayBatDau, '%d/%m/%Y') AS NgayBatDau,
    DATE_FORMAT(v.NgayKetThuc, '%d/%m/%Y') AS NgayKetThuc, v.ThoiGianLamBai,
    IF(v.NhieuDapAnDung, 'TRUE', 'FALSE') AS NhieuDapAnDung
  FROM vwKyThi_BaiThi v
  WHERE v.MaDuThi = MaDuThi AND v.DuocPhepThi AND v.ThiTrenWeb AND NOT v.DaNopBai AND NOT v.DaKhoa
    AND CURDATE() BETWEEN v.NgayBatDau AND v.NgayKetThuc
  ORDER BY v.NgayBatDau, v.MaKyThi;
END //

CREATE PROCEDURE prcPMTSWeb_ChucDanhVaPhongThi(MaKyThi VARCHAR(20))
BEGIN
  SELECT c.MaChucDanh, c.TenChucDanh FROM TbKyThi_ChucDanh x
  JOIN TbDanhMuc_ChucDanh c ON c.MaChucDanh = x.MaChucDanh WHERE x.MaKyThi = MaKyThi ORDER BY c.MaChucDanh;
  SELECT p.MaPhongThi, p.TenPhongThi FROM TbKyThi_PhongThi x
  JOIN TbDanhMuc_PhongThi p ON p.MaPhongThi = x.MaPhongThi WHERE x.MaKyThi = MaKyThi ORDER BY p.MaPhongThi;
END //

-- Loại kỳ thi "000": thí sinh chọn chức danh và phòng thi; loại khác giữ chức danh, phòng đã xếp.
-- Lần đầu rút đề ngẫu nhiên từ ngân hàng câu hỏi của chức danh; lần sau giữ nguyên đề, câu trả lời và giờ bắt đầu.
CREATE PROCEDURE prcExec_KyThi_BaiThiLuuTru(MaKyThi VARCHAR(20), MaPhongThi VARCHAR(20), MaChucDanh VARCHAR(20), MaNhanVien VARCHAR(20))
BEGIN
  DECLARE v_Ma, v_SoCau INT;
  DECLARE v_Phep, v_Nop, v_Nhieu BOOLEAN;
  DECLARE v_Loai, v_ChucDanh, v_Phong VARCHAR(20);
  SELECT s.MaDanhSachThi, s.DuocPhepThi, s.DaNopBai, k.MaLoaiKyThi, k.SoLuongCauHoi, k.NhieuDapAnDung, s.MaChucDanh, s.MaPhongThi
    INTO v_Ma, v_Phep, v_Nop, v_Loai, v_SoCau, v_Nhieu, v_ChucDanh, v_Phong
  FROM TbKyThi_DanhSachThi s JOIN TbKyThi_KyThi k ON k.MaKyThi = s.MaKyThi
  WHERE s.MaKyThi = MaKyThi AND s.MaNhanVien = MaNhanVien;
  IF v_Loai = '000' THEN
    SET v_ChucDanh = MaChucDanh, v_Phong = MaPhongThi;
  END IF;
  IF v_Ma IS NULL THEN
    SELECT 'Bạn không có tên trong danh sách thi của kỳ thi này' AS KetQua;
  ELSEIF NOT v_Phep THEN
    SELECT 'Bạn chưa được phép dự thi kỳ thi này' AS KetQua;
  ELSEIF v_Nop THEN
    SELECT 'Bài thi của kỳ thi này đã nộp' AS KetQua;
  ELSEIF EXISTS (SELECT 1 FROM TbKyThi_KetQua r WHERE r.MaDanhSachThi = v_Ma) THEN
    SELECT 'OK' AS KetQua;
  ELSEIF (SELECT COUNT(*) FROM TbKyThi_CauHoi c WHERE c.MaChucDanh = v_ChucDanh AND c.NhieuDapAnDung = v_Nhieu) < v_SoCau THEN
    SELECT 'Ngân hàng câu hỏi của chức danh không đủ số câu hỏi của kỳ thi' AS KetQua;
  ELSE
    INSERT INTO TbKyThi_KetQua (MaDanhSachThi, STTCauHoi, MaCauHoi, MaDapAn)
    SELECT v_Ma, q.STT, q.MaCauHoi, a.MaDapAn
    FROM (SELECT c.MaCauHoi, ROW_NUMBER() OVER (ORDER BY RAND()) AS STT FROM TbKyThi_CauHoi c
          WHERE c.MaChucDanh = v_ChucDanh AND c.NhieuDapAnDung = v_Nhieu) q
    JOIN TbKyThi_DapAn a ON a.MaCauHoi = q.MaCauHoi
    WHERE q.STT <= v_SoCau;
    UPDATE TbKyThi_DanhSachThi s SET s.MaChucDanh = v_ChucDanh, s.MaPhongThi = v_Phong,
      s.MaDeThi = CONCAT(s.MaKyThi, '-', LPAD(v_Ma, 6, '0')), s.ThoiGianBatDau = NOW()
    WHERE s.MaDanhSachThi = v_Ma;
    SELECT 'OK' AS KetQua;
  END IF;
END //

CREATE PROCEDURE prcPMTSWeb_LamBai_ThongTinBaiThi(MaDanhSachThi VARCHAR(20))
BEGIN
  SELECT v.HoTen, v.TenDonViQuanLy, v.TenKyThi, v.TenPhongThi, v.TenChucDanh,
    DATE_FORMAT(v.ThoiGianBatDau, '%d/%m/%Y %H:%i:%s') AS ThoiGianBatDau, v.ThoiGianLamBai AS ThoiGianLamBaiQuyDinh
  FROM vwKyThi_BaiThi v WHERE v.MaDanhSachThi = MaDanhSachThi;
  SELECT COUNT(*) AS SoLuongCauHoi, COUNT(NULLIF(q.DapAnThiSinh, '')) AS SoDaTraLoi
  FROM vwKyThi_BaiThiCauHoi q WHERE q.MaDanhSachThi = MaDanhSachThi;
END //

-- Câu hỏi thứ (currPage-1)*pageSize+1 .. currPage*pageSize; cột BOOLEAN của bảng tạm để cột trả về là kiểu bit
CREATE PROCEDURE prcPMTSWeb_LamBai_CauHoi(MaDanhSachThi VARCHAR(20), currPage INT, pageSize INT)
BEGIN
  DROP TEMPORARY TABLE IF EXISTS tmpCauHoi;
  CREATE TEMPORARY TABLE tmpCauHoi (CoHinhAnhCauHoi BOOLEAN, CoHinhAnhDapAn BOOLEAN)
  SELECT q.MaCauHoi, q.STTCauHoi, q.SoHieuCauHoi, q.NoiDungCauHoi, q.DapAnThiSinh,
    EXISTS (SELECT 1 FROM TbKyThi_HinhAnh h WHERE h.MaCauHoi = q.MaCauHoi AND h.MaDapAn IS NULL) AS CoHinhAnhCauHoi,
    EXISTS (SELECT 1 FROM TbKyThi_HinhAnh h WHERE h.MaCauHoi = q.MaCauHoi AND h.MaDapAn IS NOT NULL) AS CoHinhAnhDapAn
  FROM vwKyThi_BaiThiCauHoi q
  WHERE q.MaDanhSachThi = MaDanhSachThi AND q.STTCauHoi BETWEEN (currPage - 1) * pageSize + 1 AND currPage * pageSize;
  SELECT t.MaCauHoi, t.STTCauHoi, t.SoHieuCauHoi, t.NoiDungCauHoi, t.DapAnThiSinh, t.CoHinhAnhCauHoi, t.CoHinhAnhDapAn
  FROM tmpCauHoi t ORDER BY t.STTCauHoi;
  DROP TEMPORARY TABLE tmpCauHoi;
END //

CREATE PROCEDURE prcPMTSWeb_LamBai_DapAn(MaDanhSachThi VARCHAR(20), MaCauHoi VARCHAR(20))
BEGIN
  SELECT q.NoiDungCauHoi FROM vwKyThi_BaiThiCauHoi q WHERE q.MaDanhSachThi = MaDanhSachThi AND q.MaCauHoi = MaCauHoi;
  SELECT a.MaDapAn, a.PhuongAn, a.NoiDungDapAn, r.DapAnThiSinh
  FROM TbKyThi_KetQua r JOIN TbKyThi_DapAn a ON a.MaDapAn = r.MaDapAn
  WHERE r.MaDanhSachThi = MaDanhSachThi AND r.MaCauHoi = MaCauHoi ORDER BY a.PhuongAn;
END //

-- Hình của câu hỏi (chú thích "Câu n") và của các phương án (chú thích là chữ của phương án)
CREATE PROCEDURE prcPMTS_BaiThi_HinhAnh(MaDanhSachThi VARCHAR(20), MaCauHoi VARCHAR(20), ForReview INT)
BEGIN
  SELECT h.HinhAnh, IFNULL(a.PhuongAn, q.SoHieuCauHoi) AS GhiChu
  FROM vwKyThi_BaiThiCauHoi q
  JOIN TbKyThi_HinhAnh h ON h.MaCauHoi = q.MaCauHoi
  LEFT JOIN TbKyThi_DapAn a ON a.MaDapAn = h.MaDapAn
  WHERE q.MaDanhSachThi = MaDanhSachThi AND q.MaCauHoi = MaCauHoi
  ORDER BY h.MaDapAn IS NOT NULL, a.PhuongAn;
END //

-- MaDapAn: các mã phương án được chọn nối bằng '|'; một đáp án đúng thì chỉ lấy mã đầu tiên
CREATE PROCEDURE prcPMTSWeb_LamBai_TraLoi(MaDanhSachThi VARCHAR(20), MaCauHoi VARCHAR(20), MaDapAn VARCHAR(1000), NhieuDapAnDung BOOLEAN)
BEGIN
  UPDATE TbKyThi_KetQua r JOIN TbKyThi_DanhSachThi s ON s.MaDanhSachThi = r.MaDanhSachThi
  SET r.DapAnThiSinh = IFNULL(FIND_IN_SET(r.MaDapAn, REPLACE(IF(NhieuDapAnDung, MaDapAn, SUBSTRING_INDEX(MaDapAn, '|', 1)), '|', ',')), 0) > 0
  WHERE r.MaDanhSachThi = MaDanhSachThi AND r.MaCauHoi = MaCauHoi AND NOT s.DaNopBai;
  SELECT COUNT(NULLIF(q.DapAnThiSinh, '')) AS SoDaTraLoi FROM vwKyThi_BaiThiCauHoi q WHERE q.MaDanhSachThi = MaDanhSachThi;
END //

-- Chấm điểm: đúng khi tập phương án chọn bằng tập phương án đúng; sai khi có trả lời mà không đúng.
-- Điểm = 10 x đúng / số câu - (DiemTru x sai nếu kiểu tính điểm 1) - DiemTruViPham, không âm, làm tròn 2 số.
CREATE PROCEDURE prcPMTSWeb_NopBai(MaDanhSachThi VARCHAR(20), ThoiGianKetThuc VARCHAR(30), MaKieuNopBai INT)
BEGIN
  DECLARE v_Nop BOOLEAN;
  DECLARE v_Tru DECIMAL(5,2);
  DECLARE v_SoCau, v_Dung, v_Sai INT;
  DECLARE v_KetThuc DATETIME;
  SELECT v.DaNopBai, IF(v.MaKieuTinhDiem = 1, v.DiemTru, 0) INTO v_Nop, v_Tru
  FROM vwKyThi_BaiThi v WHERE v.MaDanhSachThi = MaDanhSachThi;
  IF v_Nop IS NULL THEN
    SELECT 'Không tìm thấy bài thi' AS KetQua;
  ELSEIF v_Nop THEN
    SELECT 'Bài thi đã nộp, không nộp lại được' AS KetQua;
  ELSE
    SELECT COUNT(*), IFNULL(SUM(q.DapAnThiSinh <> '' AND q.DapAnThiSinh = q.DapAnDung), 0),
      IFNULL(SUM(q.DapAnThiSinh <> '' AND q.DapAnThiSinh <> q.DapAnDung), 0)
      INTO v_SoCau, v_Dung, v_Sai
    FROM vwKyThi_BaiThiCauHoi q WHERE q.MaDanhSachThi = MaDanhSachThi;
    SET v_KetThuc = IFNULL(STR_TO_DATE(ThoiGianKetThuc, '%d/%m/%Y %H:%i:%s'), NOW());
    UPDATE TbKyThi_DanhSachThi s SET s.DaNopBai = 1, s.ThoiGianKetThuc = v_KetThuc, s.MaKieuNopBai = MaKieuNopBai,
      s.SoTraLoiDung = v_Dung, s.SoTraLoiSai = v_Sai, s.DiemTruTraLoiSai = v_Tru * v_Sai,
      s.DiemLyThuyet = GREATEST(0, ROUND(IF(v_SoCau = 0, 0, 10 * v_Dung / v_SoCau) - v_Tru * v_Sai - s.DiemTruViPham, 2)),
      s.GhiChuLyThuyet = IFNULL((SELECT t.TenKieuNopBai FROM TbDanhMuc_KieuNopBai t WHERE t.MaKieuNopBai = MaKieuNopBai), '')
    WHERE s.MaDanhSachThi = MaDanhSachThi;
    SELECT 'OK' AS KetQua;
  END IF;
END //

CREATE PROCEDURE prcPMTSWeb_LamBai_KetQua(MaDanhSachThi VARCHAR(20))
BEGIN
  SELECT q.STTCauHoi, q.SoHieuCauHoi, q.NoiDungCauHoi, q.DapAnDung, q.DapAnThiSinh
  FROM vwKyThi_BaiThiCauHoi q WHERE q.MaDanhSachThi = MaDanhSachThi ORDER BY q.STTCauHoi;
  SELECT v.TenKyThi, v.TenDonViQuanLy, v.HoTen, v.TenPhongThi, v.TenChucDanh, v.CapBacKyThuat,
    v.TenKieuTinhDiem, v.DiemTru, v.TenKieuLamBai
  FROM vwKyThi_BaiThi v WHERE v.MaDanhSachThi = MaDanhSachThi;
  SELECT DATE_FORMAT(v.ThoiGianBatDau, '%d/%m/%Y %H:%i:%s') AS ThoiGianBatDau,
    DATE_FORMAT(v.ThoiGianKetThuc, '%d/%m/%Y %H:%i:%s') AS ThoiGianKetThuc, v.ThoiGianLamBai AS ThoiGianLamBaiQuyDinh,
    v.MaDeThi, (SELECT COUNT(DISTINCT r.MaCauHoi) FROM TbKyThi_KetQua r WHERE r.MaDanhSachThi = v.MaDanhSachThi) AS SoLuongCauHoi,
    v.SoTraLoiDung, v.SoTraLoiSai, v.DiemTruViPham, v.DiemTruTraLoiSai, v.DiemLyThuyet, v.GhiChuLyThuyet
  FROM vwKyThi_BaiThi v WHERE v.MaDanhSachThi = MaDanhSachThi;
END //

CREATE PROCEDURE prcPMTSWeb_KyThiDaHoanThanh(MaDuThi VARCHAR(50), Nam INT)
BEGIN
  SELECT v.MaDanhSachThi, v.MaKyThi, v.TenKyThi, v.TenLoaiKyThi,
    DATE_FORMAT(v.ThoiGianBatDau, '%d/%m/%Y %H:%i:%s') AS ThoiGianBatDau, v.DiemLyThuyet
  FROM vwKyThi_BaiThi v WHERE v.MaDuThi = MaDuThi AND v.DaNopBai AND YEAR(v.ThoiGianBatDau) = Nam
  ORDER BY v.ThoiGianBatDau DESC;
  SELECT n.HoTen FROM TbDanhMuc_NhanVien n WHERE n.MaDuThi = MaDuThi;
END //

CREATE PROCEDURE prcPMTSWeb_AppUpdate(flag VARCHAR(20), AppID INT, AppFileName VARCHAR(255), DienGiai VARCHAR(500))
BEGIN
  DECLARE v_Co BOOLEAN;
  SET v_Co = EXISTS (SELECT 1 FROM TbHeThong_AppDownLoad a WHERE a.AppID = AppID);
  IF flag NOT IN ('insert', 'update', 'delete') THEN
    SELECT 'Thao tác không hợp lệ' AS KetQua;
  ELSEIF flag = 'insert' AND v_Co THEN
    SELECT 'Mã ứng dụng đã có' AS KetQua;
  ELSEIF flag <> 'insert' AND NOT v_Co THEN
    SELECT 'Không có ứng dụng mang mã này' AS KetQua;
  ELSE
    IF flag = 'insert' THEN
      INSERT INTO TbHeThong_AppDownLoad (AppID, AppFileName, DienGiai) VALUES (AppID, AppFileName, DienGiai);
    ELSEIF flag = 'update' THEN
      UPDATE TbHeThong_AppDownLoad a SET a.AppFileName = AppFileName, a.DienGiai = DienGiai WHERE a.AppID = AppID;
    ELSE
      DELETE a FROM TbHeThong_AppDownLoad a WHERE a.AppID = AppID;
    END IF;
    SELECT 'OK' AS KetQua;
  END IF;
END //

DELIMITER ;
