-- Bảng của CSDL TestOnline (MariaDB, utf8mb4)
ALTER DATABASE CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci;

CREATE TABLE TbDanhMuc_DonVi (
  MaDonVi VARCHAR(20) PRIMARY KEY,
  TenDonVi VARCHAR(200) NOT NULL
);
CREATE TABLE TbDanhMuc_ChucDanh (
  MaChucDanh VARCHAR(20) PRIMARY KEY,
  TenChucDanh VARCHAR(200) NOT NULL
);
CREATE TABLE TbDanhMuc_PhongThi (
  MaPhongThi VARCHAR(20) PRIMARY KEY,
  TenPhongThi VARCHAR(200) NOT NULL
);
CREATE TABLE TbDanhMuc_LoaiKyThi (
  MaLoaiKyThi VARCHAR(20) PRIMARY KEY,
  TenLoaiKyThi VARCHAR(200) NOT NULL
);
-- 0: chỉ tính câu đúng; 1: trừ DiemTru cho mỗi câu trả lời sai
CREATE TABLE TbDanhMuc_KieuTinhDiem (
  MaKieuTinhDiem INT PRIMARY KEY,
  TenKieuTinhDiem VARCHAR(200) NOT NULL
);
-- 0: thí sinh nộp bài; 1: hết giờ, tự động nộp
CREATE TABLE TbDanhMuc_KieuNopBai (
  MaKieuNopBai INT PRIMARY KEY,
  TenKieuNopBai VARCHAR(200) NOT NULL
);
CREATE TABLE TbDanhMuc_KieuLamBai (
  MaKieuLamBai INT PRIMARY KEY,
  TenKieuLamBai VARCHAR(200) NOT NULL
);
-- Thí sinh: MaDuThi là mã dự thi dùng để đăng nhập
CREATE TABLE TbDanhMuc_NhanVien (
  MaNhanVien VARCHAR(20) PRIMARY KEY,
  HoTen VARCHAR(200) NOT NULL,
  MaDuThi VARCHAR(50) NOT NULL UNIQUE,
  MaChucDanh VARCHAR(20) NOT NULL,
  CapBacKyThuat INT NOT NULL DEFAULT 0,
  MaDonVi VARCHAR(20) NOT NULL
);
CREATE TABLE TbHeThong_NguoiDung (
  MaNguoiDung VARCHAR(20) PRIMARY KEY,
  TenNguoiDung VARCHAR(200) NOT NULL,
  TenDangNhap VARCHAR(100) NOT NULL UNIQUE,
  MatKhau VARCHAR(100) NOT NULL,
  MaCapDo INT NOT NULL DEFAULT 1,
  DaKhoa BOOLEAN NOT NULL DEFAULT 0
);
CREATE TABLE TbHeThong_AppDownLoad (
  AppID INT PRIMARY KEY,
  AppFileName VARCHAR(255) NOT NULL,
  DienGiai VARCHAR(500) NOT NULL DEFAULT ''
);
CREATE TABLE TbKyThi_KyThi (
  MaKyThi VARCHAR(20) PRIMARY KEY,
  TenKyThi VARCHAR(300) NOT NULL,
  MaLoaiKyThi VARCHAR(20) NOT NULL,
  MaDonViQuanLy VARCHAR(20) NOT NULL,
  NgayBatDau DATE NOT NULL,
  NgayKetThuc DATE NOT NULL,
  ThoiGianLamBai INT NOT NULL,
  SoLuongCauHoi INT NOT NULL,
  NhieuDapAnDung BOOLEAN NOT NULL DEFAULT 0,
  MaKieuTinhDiem INT NOT NULL DEFAULT 0,
  DiemTru DECIMAL(5,2) NOT NULL DEFAULT 0,
  DaKhoa BOOLEAN NOT NULL DEFAULT 0
);
CREATE TABLE TbKyThi_ChucDanh (
  MaKyThi VARCHAR(20),
  MaChucDanh VARCHAR(20),
  PRIMARY KEY (MaKyThi, MaChucDanh)
);
CREATE TABLE TbKyThi_PhongThi (
  MaKyThi VARCHAR(20),
  MaPhongThi VARCHAR(20),
  PRIMARY KEY (MaKyThi, MaPhongThi)
);
-- Một dòng danh sách thi là một bài thi của một thí sinh trong một kỳ thi
CREATE TABLE TbKyThi_DanhSachThi (
  MaDanhSachThi INT AUTO_INCREMENT PRIMARY KEY,
  MaKyThi VARCHAR(20) NOT NULL,
  MaNhanVien VARCHAR(20) NOT NULL,
  MaChucDanh VARCHAR(20) NOT NULL,
  MaPhongThi VARCHAR(20) NOT NULL,
  MaKieuLamBai INT NOT NULL DEFAULT 1,
  DuocPhepThi BOOLEAN NOT NULL DEFAULT 1,
  ThiTrenWeb BOOLEAN NOT NULL DEFAULT 1,
  MaDeThi VARCHAR(50),
  ThoiGianBatDau DATETIME,
  ThoiGianKetThuc DATETIME,
  DaNopBai BOOLEAN NOT NULL DEFAULT 0,
  MaKieuNopBai INT,
  SoTraLoiDung INT NOT NULL DEFAULT 0,
  SoTraLoiSai INT NOT NULL DEFAULT 0,
  DiemTruViPham DECIMAL(5,2) NOT NULL DEFAULT 0,
  DiemTruTraLoiSai DECIMAL(5,2) NOT NULL DEFAULT 0,
  DiemLyThuyet DECIMAL(5,2) NOT NULL DEFAULT 0,
  GhiChuLyThuyet VARCHAR(500) NOT NULL DEFAULT '',
  UNIQUE (MaKyThi, MaNhanVien)
);
-- Ngân hàng câu hỏi theo chức danh; NhieuDapAnDung: câu có nhiều đáp án đúng
CREATE TABLE TbKyThi_CauHoi (
  MaCauHoi INT AUTO_INCREMENT PRIMARY KEY,
  MaChucDanh VARCHAR(20) NOT NULL,
  NhieuDapAnDung BOOLEAN NOT NULL DEFAULT 0,
  NoiDungCauHoi TEXT NOT NULL,
  KEY (MaChucDanh)
);
CREATE TABLE TbKyThi_DapAn (
  MaDapAn INT AUTO_INCREMENT PRIMARY KEY,
  MaCauHoi INT NOT NULL,
  PhuongAn CHAR(1) NOT NULL,
  NoiDungDapAn TEXT NOT NULL,
  DapAnDung BOOLEAN NOT NULL DEFAULT 0,
  UNIQUE (MaCauHoi, PhuongAn)
);
-- Hình của câu hỏi (MaDapAn NULL) hoặc của một phương án
CREATE TABLE TbKyThi_HinhAnh (
  MaHinhAnh INT AUTO_INCREMENT PRIMARY KEY,
  MaCauHoi INT NOT NULL,
  MaDapAn INT,
  HinhAnh MEDIUMBLOB NOT NULL,
  KEY (MaCauHoi)
);
-- Đề của bài thi: mỗi phương án của mỗi câu được rút, và thí sinh có chọn nó không
CREATE TABLE TbKyThi_KetQua (
  MaDanhSachThi INT NOT NULL,
  STTCauHoi INT NOT NULL,
  MaCauHoi INT NOT NULL,
  MaDapAn INT NOT NULL,
  DapAnThiSinh BOOLEAN NOT NULL DEFAULT 0,
  PRIMARY KEY (MaDanhSachThi, MaDapAn),
  KEY (MaDanhSachThi, STTCauHoi)
);

-- Bài thi cùng các tên liên quan
CREATE VIEW vwKyThi_BaiThi AS
SELECT s.*, n.HoTen, n.MaDuThi, n.CapBacKyThuat, k.TenKyThi, k.MaLoaiKyThi, l.TenLoaiKyThi, dv.TenDonVi AS TenDonViQuanLy,
  k.NgayBatDau, k.NgayKetThuc, k.ThoiGianLamBai, k.NhieuDapAnDung, k.DiemTru, k.DaKhoa, k.MaKieuTinhDiem, t.TenKieuTinhDiem,
  c.TenChucDanh, p.TenPhongThi, b.TenKieuLamBai
FROM TbKyThi_DanhSachThi s
JOIN TbDanhMuc_NhanVien n ON n.MaNhanVien = s.MaNhanVien
JOIN TbKyThi_KyThi k ON k.MaKyThi = s.MaKyThi
JOIN TbDanhMuc_LoaiKyThi l ON l.MaLoaiKyThi = k.MaLoaiKyThi
JOIN TbDanhMuc_DonVi dv ON dv.MaDonVi = k.MaDonViQuanLy
JOIN TbDanhMuc_KieuTinhDiem t ON t.MaKieuTinhDiem = k.MaKieuTinhDiem
JOIN TbDanhMuc_ChucDanh c ON c.MaChucDanh = s.MaChucDanh
JOIN TbDanhMuc_PhongThi p ON p.MaPhongThi = s.MaPhongThi
JOIN TbDanhMuc_KieuLamBai b ON b.MaKieuLamBai = s.MaKieuLamBai;

-- Mỗi câu của một bài thi: phương án đúng và phương án thí sinh chọn, nối bằng ';' theo thứ tự phương án
CREATE VIEW vwKyThi_BaiThiCauHoi AS
SELECT r.MaDanhSachThi, r.STTCauHoi, r.MaCauHoi, CONCAT('Câu ', r.STTCauHoi) AS SoHieuCauHoi, c.NoiDungCauHoi,
  IFNULL(GROUP_CONCAT(IF(a.DapAnDung, a.PhuongAn, NULL) ORDER BY a.PhuongAn SEPARATOR ';'), '') AS DapAnDung,
  IFNULL(GROUP_CONCAT(IF(r.DapAnThiSinh, a.PhuongAn, NULL) ORDER BY a.PhuongAn SEPARATOR ';'), '') AS DapAnThiSinh
FROM TbKyThi_KetQua r
JOIN TbKyThi_CauHoi c ON c.MaCauHoi = r.MaCauHoi
JOIN TbKyThi_DapAn a ON a.MaDapAn = r.MaDapAn
GROUP BY r.MaDanhSachThi, r.STTCauHoi, r.MaCauHoi, c.NoiDungCauHoi;
