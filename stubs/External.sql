-- Stand-in tables of the outside systems the project reads and writes (accounting, buy-and-sale, inventory).

-- == accounting and buy-and-sale ==

-- == inventory ==

-- == inventory documents (receipts, transfers, order-stock issues) ==
